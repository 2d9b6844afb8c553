/*
 * Describes a tree view for the style builder. The preview comes from a shared sample factory. The
 * metadata tree lists the tree view element and, when one is returned, the element of a sample
 * child node with its lines, expander, image and content parts.
 */
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    internal class VsbTreeViewMetadata : VsbGenericControlMetadata<RadTreeView>
    {
        public VsbTreeViewMetadata()
            : base(nameof(RadTreeView))
        {
        }

        protected override RadTreeView CreatePreviewControl()
        {
            // The sample tree needs a first root node with at least one child, because
            // RegisterChildInfos indexes Nodes[0].Nodes[0].
            return VsbSampleControlFactory.CreateTreeViewNew();
        }

        protected override void RegisterChildInfos(RadTreeView control)
        {
            base.RegisterChildInfos(control);

            VsbItemMetadata treeViewElementInfo = new VsbItemMetadata(control.TreeViewElement);
            this.AddChildMetadata(treeViewElementInfo);

            // Looks up the visual element for the first child of the first root node. If no
            // element comes back, the node branch is skipped and only the tree view element is
            // listed.
            TreeNodeElement firstNodeElement = control.TreeViewElement.GetElement(control.Nodes[0].Nodes[0]);

            if (firstNodeElement != null)
            {
                VsbItemMetadata treeNodeElementInfo = new VsbItemMetadata(firstNodeElement);
                treeViewElementInfo.AddChildMetadata(treeNodeElementInfo);

                VsbItemMetadata linesContainerElementInfo = new VsbItemMetadata(firstNodeElement.LinesContainerElement);
                treeNodeElementInfo.AddChildMetadata(linesContainerElementInfo);
                // The first child of the lines container is cast to RadItem and listed beside its
                // container under the node entry.
                VsbItemMetadata linesElementInfo = new VsbItemMetadata((RadItem)firstNodeElement.LinesContainerElement.Children[0]);
                treeNodeElementInfo.AddChildMetadata(linesElementInfo);
                VsbItemMetadata expanderElementInfo = new VsbItemMetadata(firstNodeElement.ExpanderElement);
                treeNodeElementInfo.AddChildMetadata(expanderElementInfo);

                VsbItemMetadata imageElementInfo = new VsbItemMetadata(firstNodeElement.ImageElement);
                treeNodeElementInfo.AddChildMetadata(imageElementInfo);

                VsbItemMetadata contentElementInfo = new VsbItemMetadata(firstNodeElement.ContentElement);
                treeNodeElementInfo.AddChildMetadata(contentElementInfo);
            }
        }
    }
}
