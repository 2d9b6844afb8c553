/*
 * Builds a pivot grid preview from VsbSampleControlFactory, lays it out, registers the grid
 * element by theme-effective type and then hand-builds its metadata. The grid element node holds
 * four descriptor area nodes and a sample descriptor element under each of the aggregate, filter
 * and column areas. The filter descriptor also carries its filter button, and the column
 * descriptor carries its arrow primitive. The first row header group with its expander and a pivot
 * cell from the rows container sit directly under the grid node. Most lookups take Children[0], so
 * the sample data must fill each of these areas.
 */
using System;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbPivotGridMetadata : VsbGenericControlMetadata<RadPivotGrid>
    {
        public VsbPivotGridMetadata()
            : base("RadPivotGrid")
        {
        }


        protected override RadPivotGrid CreatePreviewControl()
        {
            RadPivotGrid pivot = VsbSampleControlFactory.CreatePivotGrid();

            // Builds the element tree and runs a layout pass before returning. RegisterChildInfos
            // reads first children of the descriptor areas and the row header container and
            // searches for a cell, so those elements must already exist.
            pivot.LoadElementTree();
            pivot.RootElement.InvalidateMeasure(true);
            pivot.RootElement.UpdateLayout();

            return pivot;

        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            var button = this.GetStyleBuilderRegistration();
            System.Type elementType = TypedPreviewControl.PivotGridElement.GetThemeEffectiveType();
            button.Registrations.Add(new StyleRegistration(BuilderRegistrationType.ElementRegistration.ToString(), elementType.FullName, string.Empty, string.Empty, string.Empty));
        }

        /// <summary>
        /// Does not call base.RegisterChildInfos; every node for this control is added here.
        /// </summary>
        protected override void RegisterChildInfos(RadPivotGrid control)
        {
            VsbItemMetadata pivotGridElementMetadata = new VsbItemMetadata(control.PivotGridElement);
            this.AddChildMetadata(pivotGridElementMetadata);

            VsbItemMetadata aggregateDescriptorsAreaMetadata = new VsbItemMetadata(control.PivotGridElement.AggregateDescriptorsArea);
            VsbItemMetadata columnDescriptorsAreaMetadata = new VsbItemMetadata(control.PivotGridElement.ColumnDescriptorsArea);
            VsbItemMetadata rowDescriptorsAreaMetadata = new VsbItemMetadata(control.PivotGridElement.RowDescriptorsArea);
            VsbItemMetadata filterDescriptorsAreaMetadata = new VsbItemMetadata(control.PivotGridElement.FilterDescriptorsArea);

            pivotGridElementMetadata.AddChildMetadata(aggregateDescriptorsAreaMetadata);
            pivotGridElementMetadata.AddChildMetadata(columnDescriptorsAreaMetadata);
            pivotGridElementMetadata.AddChildMetadata(rowDescriptorsAreaMetadata);
            pivotGridElementMetadata.AddChildMetadata(filterDescriptorsAreaMetadata);

            // The explicit casts throw InvalidCastException if the first child of an area is not
            // of the expected type.
            VsbItemMetadata aggregateDescriptorElementMetadata = new VsbItemMetadata((RadItem)control.PivotGridElement.AggregateDescriptorsArea.Children[0]);

            aggregateDescriptorsAreaMetadata.AddChildMetadata(aggregateDescriptorElementMetadata);

            VsbItemMetadata filterDescriptorElementMetadata = new VsbItemMetadata((RadItem)control.PivotGridElement.FilterDescriptorsArea.Children[0]);

            filterDescriptorsAreaMetadata.AddChildMetadata(filterDescriptorElementMetadata);

            // The filter button hangs under the filter descriptor node rather than directly under
            // the filter area.
            VsbItemMetadata filterDescriptionButtonElementMetadata = new VsbItemMetadata(((PivotFilterDescriptorElement)control.PivotGridElement.FilterDescriptorsArea.Children[0]).FilterButton);
            filterDescriptorElementMetadata.AddChildMetadata(filterDescriptionButtonElementMetadata);

            PivotGroupDescriptorElement groupDescriptor = (PivotGroupDescriptorElement)control.PivotGridElement.ColumnDescriptorsArea.Children[0];

            VsbItemMetadata groupDescriptorElementMetadata = new VsbItemMetadata(groupDescriptor);
            // Takes the first ArrowPrimitive among the column descriptor's children for the arrow
            // node.
            VsbElementMetadata arrowMetadata = new VsbElementMetadata(groupDescriptor.GetChildrenByType(typeof(ArrowPrimitive))[0]);


            groupDescriptorElementMetadata.AddChildMetadata(arrowMetadata);

            columnDescriptorsAreaMetadata.AddChildMetadata(groupDescriptorElementMetadata);

            // RowHeaderContainer

            PivotGroupElement rowHeaderContainer = control.PivotGridElement.RowHeaderContainer.Children[0] as PivotGroupElement;

            // The row header node and its expander are attached directly to the grid element node,
            // not to a descriptor area.
            VsbItemMetadata rowHeaderContainerMetadata = new VsbItemMetadata(rowHeaderContainer);
            VsbItemMetadata expanderMetadata = new VsbItemMetadata(rowHeaderContainer.ExpanderElement);
            pivotGridElementMetadata.AddChildMetadata(rowHeaderContainerMetadata);
            rowHeaderContainerMetadata.AddChildMetadata(expanderMetadata);

            // Uses a PivotCellElement found under the rows container as the single sample cell
            // node.
            PivotCellElement cell = control.PivotGridElement.PivotRowsContainer.FindDescendant<PivotCellElement>();
            VsbItemMetadata pivotCellData = new VsbItemMetadata(cell);
            pivotGridElementMetadata.AddChildMetadata(pivotCellData);
        }
    }
}
