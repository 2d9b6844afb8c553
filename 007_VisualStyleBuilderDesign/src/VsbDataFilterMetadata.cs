/*
 * Describes RadDataFilter to the style builder with a preview filter built over a two-row table
 * and a fixed expression, then registers the main filter element and sample node elements.
 * RegisterChildInfos looks up the children of the first root node by index and casts each node
 * element to the type it expects. It adds entries only when the cast succeeds, so the node layout
 * produced by GetExpression decides which entries appear.
 */
using System.Data;
using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.Design;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbDataFilterMetadata : VsbGenericControlMetadata<RadDataFilter>
    {
        public VsbDataFilterMetadata()
            : base("RadDataFilter")
        {
        }

        protected override void RegisterChildInfos(RadDataFilter control)
        {
            base.RegisterChildInfos(control);

            VsbItemMetadata mainMetadata = new VsbItemMetadata(control.DataFilterElement);
            this.AddChildMetadata(mainMetadata);

            // Base node element
            BaseDataFilterNodeElement nodeElement = control.DataFilterElement.GetElement(((RadTreeView)control).Nodes[0].Nodes[0]) as BaseDataFilterNodeElement;
            // The first node, the criteria in expression order, is also listed as the base node.
            if (nodeElement != null)
            {
                VsbItemMetadata nodeElementMetadata = new VsbItemMetadata(nodeElement);
                // DisplayText tells this entry apart from the criteria entry below, which wraps
                // the same node element.
                nodeElementMetadata.DisplayText = "BaseNodeElement";
                mainMetadata.AddChildMetadata(nodeElementMetadata);
                nodeElementMetadata.AddChildMetadata(new VsbItemMetadata(nodeElement.LinesContainerElement));
                nodeElementMetadata.AddChildMetadata(new VsbItemMetadata(nodeElement.LinesContainerElement.Children[0]));
                nodeElementMetadata.AddChildMetadata(new VsbItemMetadata(nodeElement.ExpanderElement));
                nodeElementMetadata.AddChildMetadata(new VsbItemMetadata(nodeElement.ImageElement));
                nodeElementMetadata.AddChildMetadata(new VsbItemMetadata(nodeElement.CloseButton));
            }

            // Group element
            DataFilterGroupElement groupElement = control.DataFilterElement.GetElement(((RadTreeView)control).Nodes[0].Nodes[1]) as DataFilterGroupElement;
            if (groupElement != null)
            {
                VsbItemMetadata groupElementMetadata = new VsbItemMetadata(groupElement);
                mainMetadata.AddChildMetadata(groupElementMetadata);
                // The drag, logical-operator and text elements are nested under the content
                // element entry, which is then attached to the group entry.
                VsbItemMetadata contentElementMetadata = new VsbItemMetadata(groupElement.ContentElement);
                contentElementMetadata.AddChildMetadata(new VsbItemMetadata(groupElement.DragElement));
                contentElementMetadata.AddChildMetadata(new VsbItemMetadata(groupElement.LogicalOperatorElement));
                contentElementMetadata.AddChildMetadata(new VsbItemMetadata(groupElement.TextElement));
                groupElementMetadata.AddChildMetadata(contentElementMetadata);
            }

            // Criteria element
            DataFilterCriteriaElement criteriaElement = control.DataFilterElement.GetElement(((RadTreeView)control).Nodes[0].Nodes[0]) as DataFilterCriteriaElement;
            if (criteriaElement != null)
            {
                VsbItemMetadata criteriaElementMetadata = new VsbItemMetadata(criteriaElement);
                mainMetadata.AddChildMetadata(criteriaElementMetadata);
                VsbItemMetadata contentElementMetadata = new VsbItemMetadata(criteriaElement.ContentElement);
                contentElementMetadata.AddChildMetadata(new VsbItemMetadata(criteriaElement.DragElement));
                contentElementMetadata.AddChildMetadata(new VsbItemMetadata(criteriaElement.FieldElement));
                contentElementMetadata.AddChildMetadata(new VsbItemMetadata(criteriaElement.OperatorElement));
                contentElementMetadata.AddChildMetadata(new VsbItemMetadata(criteriaElement.ValueElement));
                criteriaElementMetadata.AddChildMetadata(contentElementMetadata);
            }

            // Add new node element
            DataFilterAddNodeElement addNodeElement = control.DataFilterElement.GetElement(((RadTreeView)control).Nodes[0].Nodes[2]) as DataFilterAddNodeElement;
            if (addNodeElement != null)
            {
                VsbItemMetadata addNodeElementMetadata = new VsbItemMetadata(addNodeElement);
                mainMetadata.AddChildMetadata(addNodeElementMetadata);
                addNodeElementMetadata.AddChildMetadata(new VsbItemMetadata(addNodeElement.DropDownButton));
            }
        }

        /// <summary>
        /// DataSource is set before Expression, whose fields ProductName, ProductID and CategoryID
        /// are columns of the generated table. After the element tree loads, all nodes are expanded
        /// and the scroll range and layout updated, so the nested group is expanded and laid out
        /// before RegisterChildInfos calls GetElement.
        /// </summary>
        protected override RadDataFilter CreatePreviewControl()
        {
            RadDataFilter radDataFilter = new RadDataFilter();
            radDataFilter.DataSource = GenerateData();
            radDataFilter.Expression = this.GetExpression();
            radDataFilter.Size = new Size(450, 250);
            radDataFilter.LoadElementTree();
            radDataFilter.ExpandAll();
            radDataFilter.TreeViewElement.Scroller.UpdateScrollRange();
            radDataFilter.TreeViewElement.UpdateLayout();

            return radDataFilter;
        }

        private DataTable GenerateData()
        {
            // SupplierID and Description are not used by the expression.
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("ProductID", typeof(int));
            dataTable.Columns.Add("ProductName", typeof(string));
            dataTable.Columns.Add("CategoryID", typeof(int));
            dataTable.Columns.Add("SupplierID", typeof(int));
            dataTable.Columns.Add("Description", typeof(string));

            dataTable.Rows.Add(1, "Milk", 1, 2, "Low fat - 0.5%");
            dataTable.Rows.Add(2, "Meat", 2, 3, "Pork");

            return dataTable;
        }

        private string GetExpression()
        {
            // Against the generated rows, Milk matches both parts: its name contains M and its
            // ProductID is 1. Meat matches the Like part but fails the group, because its
            // ProductID and CategoryID are both 2.
            return "ProductName Like '%M%' AND (ProductID = 1 OR CategoryID = 1)";
        }
    }
}
