// Stand-in for the breadcrumb of Telerik.WinControls.UI: a bar of split buttons, one per node on the
// path to the current tree node (each dropping down that node's children), with an image, a header
// drop-down, a text box editor and a history drop-down listing the paths shown before.
using System.Collections.Generic;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Primitives;

namespace Telerik.WinControls.UI
{
    public partial class RadBreadCrumb : RadControl
    {
        public RadBreadCrumb()
        {
            this.Nodes = new RadTreeNodeCollection((RadTreeNode)null);
            this.BreadCrumbElement = this.AddPart(new RadBreadCrumbElement());
        }

        public RadBreadCrumbElement BreadCrumbElement { get; }

        /// <summary>The top nodes whose paths the bar can show.</summary>
        public RadTreeNodeCollection Nodes { get; }

        public bool IsHistoryEnabled
        {
            get { return this.BreadCrumbElement.IsHistoryEnabled; }
            set { this.BreadCrumbElement.IsHistoryEnabled = value; }
        }

        /// <summary>The node whose path the bar shows.</summary>
        public RadTreeNode CurrentNode => this.BreadCrumbElement.CurrentNode;

        /// <summary>Shows the path from the top node down to the given node.</summary>
        public void UpdateBreadCrumb(RadTreeNode node)
        {
            this.BreadCrumbElement.UpdateBreadCrumb(node);
        }
    }

    public partial class RadBreadCrumbElement : LightVisualElement
    {
        public RadBreadCrumbElement()
        {
            this.ImageElement = this.AddPart(new ImagePrimitive());
            this.HeaderDropDownButtonElement = this.AddPart(new RadDropDownButtonElement());
            this.ItemsLayout = this.AddPart(new StackLayoutPanel());
            this.Items = new RadItemOwnerCollection(this.ItemsLayout);
            this.TextBoxEditorElement = this.AddPart(new RadTextBoxElement { Visibility = ElementVisibility.Collapsed });
            this.HistoryDropDownButtonElement = this.AddPart(new RadDropDownButtonElement());
        }

        public ImagePrimitive ImageElement { get; }

        public RadDropDownButtonElement HeaderDropDownButtonElement { get; }

        /// <summary>The element holding the path's split buttons.</summary>
        public StackLayoutPanel ItemsLayout { get; }

        /// <summary>One split button per node on the shown path, top node first.</summary>
        public RadItemOwnerCollection Items { get; }

        public RadTextBoxElement TextBoxEditorElement { get; }

        public RadDropDownButtonElement HistoryDropDownButtonElement { get; }

        public bool IsHistoryEnabled { get; set; }

        public RadTreeNode CurrentNode { get; private set; }

        public void UpdateBreadCrumb(RadTreeNode node)
        {
            this.CurrentNode = node;
            this.Items.Clear();
            List<RadTreeNode> path = new List<RadTreeNode>();
            for (RadTreeNode current = node; current != null; current = current.Parent)
            {
                path.Insert(0, current);
            }

            foreach (RadTreeNode pathNode in path)
            {
                RadSplitButtonElement button = new RadSplitButtonElement { Text = pathNode.Text, Tag = pathNode };
                foreach (RadTreeNode child in pathNode.Nodes)
                {
                    button.Items.Add(new RadMenuItem(child.Text, child));
                }

                this.Items.Add(button);
            }

            this.ImageElement.Image = node?.Image;
            string fullPath = string.Join("\\", path.ConvertAll(n => n.Text));
            this.TextBoxEditorElement.Text = fullPath;
            if (this.IsHistoryEnabled && node != null)
            {
                this.HistoryDropDownButtonElement.Items.Add(new RadMenuItem(fullPath, node));
            }
        }
    }
}
