/*
 * Describes a RadBreadCrumb to the style builder. It builds a sample preview breadcrumb over a
 * generated node tree with colored number icons, registers the breadcrumb element's theme type as
 * a custom style registration, and arranges the element's image, header and history drop-down
 * buttons, text box editor and first split button as child metadata beneath it. The preview path
 * is set in CreatePreviewControl, and RegisterChildInfos reads the items that path produces.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Telerik.WinControls;
using Telerik.WinControls.Enumerations;
using Telerik.WinControls.Layouts;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.RichTextEditor.UI;
using Telerik.WinControls.Styles;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    internal class VsbBreadCrumbMetadata : VsbGenericControlMetadata<RadBreadCrumb>
    {
        /// <summary>
        /// Holds the preview instance created by CreatePreviewControl.
        /// </summary>
        private RadBreadCrumb breadCrumb;
        public VsbBreadCrumbMetadata()
            : base("RadBreadCrumb")
        {

        }

        /// <summary>
        /// Adds a Custom registration keyed by the full name of the breadcrumb element's
        /// theme-effective type, leaving the remaining registration fields empty.
        /// </summary>
        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();
            StyleGroup styleGroup = this.GetStyleBuilderRegistration();
            RadBreadCrumbElement element = TypedPreviewControl.BreadCrumbElement;
            Type type = element.GetThemeEffectiveType();
            styleGroup.Registrations.Add(new StyleRegistration(BuilderRegistrationType.Custom.ToString(), type.FullName, string.Empty, string.Empty, string.Empty));
        }

        /// <summary>
        /// Builds one metadata node for the breadcrumb element and nests each styled part under it,
        /// then adds that node to this metadata.
        /// </summary>
        protected override void RegisterChildInfos(RadBreadCrumb control)
        {

            RadBreadCrumbElement element1 = control.BreadCrumbElement;
            VsbItemMetadata info1 = new VsbItemMetadata(element1);

            VsbItemMetadata infoImage = new VsbItemMetadata(element1.ImageElement);
            infoImage.DisplayText = "ImageElement";

            info1.AddChildMetadata(infoImage);


            VsbDropDownButtonElementMetadata info2 = new VsbDropDownButtonElementMetadata(element1.HeaderDropDownButtonElement);
            info2.DisplayText = "HeaderDropDownButton";
            info1.AddChildMetadata(info2);


            VsbBreadCrumbTextBoxEditorMetadata info3 = new VsbBreadCrumbTextBoxEditorMetadata(element1.TextBoxEditorElement);
            // The editor metadata filters its own children through AddElementInfosOverride, so the
            // autocomplete drop-down is left out here.
            info3.AddElementInfos(info3, element1.TextBoxEditorElement);
            // The clear button is switched on before its metadata is added, so the preview shows
            // it while it is styled.
            element1.TextBoxEditorElement.ShowClearButton = true;

            info3.AddItemInfoFromElement(element1.TextBoxEditorElement.ClearButton);
            info1.AddChildMetadata(info3);


            VsbDropDownButtonElementMetadata info5 = new VsbDropDownButtonElementMetadata(element1.HistoryDropDownButtonElement);
            info5.DisplayText = "HistoryDropDownButton";
            info1.AddChildMetadata(info5);

            // The first item is cast with as, so a first item that is not a split button gives the
            // metadata a null element.
            VsbSplitButtonElementMetadata info = new VsbSplitButtonElementMetadata(element1.Items[0] as RadSplitButtonElement);
            info.DisplayText = "SplitButtonElement";

            info1.AddChildMetadata(info);


            this.AddChildMetadata(info1);
        }

        /// <summary>
        /// Builds a 350x24 breadcrumb with history enabled over three root nodes, of which only the
        /// first gets a generated subtree.
        /// </summary>
        protected override RadBreadCrumb CreatePreviewControl()
        {
            this.breadCrumb = new RadBreadCrumb();
            this.breadCrumb.IsHistoryEnabled = true;

            this.breadCrumb.Size = new System.Drawing.Size(350, 24);
            RadTreeNode node = new RadTreeNode("Node 1", true);
            this.AddNodes(node, 5);
            this.breadCrumb.Nodes.Add(node);

            RadTreeNode node1 = new RadTreeNode("Node 2", true);
            this.breadCrumb.Nodes.Add(node1);

            RadTreeNode node2 = new RadTreeNode("Node 3", true);
            this.breadCrumb.Nodes.Add(node2);

            // The element tree is loaded before UpdateBreadCrumb so the path's buttons can be
            // created; the path goes five levels down the first root (first, last, second, first,
            // last child), which needs the subtree built at least that deep.
            this.breadCrumb.LoadElementTree();
            this.breadCrumb.UpdateBreadCrumb(node.FirstNode.LastNode.Nodes[1].FirstNode.LastNode);

            return this.breadCrumb;
        }

        /// <summary>
        /// Recursively gives each node three children until the parent's Level passes level; with
        /// level 5 every node up to Level 5 gets children, so the deepest nodes sit at Level 6.
        /// </summary>
        private void AddNodes(RadTreeNode parent, int level)
        {
            if (level < parent.Level)
            {
                return;
            }

            // Child text and icon number share the same digits: under a parent at Level 2, child i
            // = 1 gets text "Child 21" and icon number 21.
            string baseChildText = "Child " + parent.Level;
            for (int i = 0; i < 3; i++)
            {
                RadTreeNode node = new RadTreeNode(baseChildText + i, true);
                node.Image = this.GetImage(parent.Level * 10 + i);
                parent.Nodes.Add(node);
                this.AddNodes(node, level);
            }
        }

        /// <summary>
        /// Draws a 16x16 icon filled with the KnownColor for the given number, with that number
        /// written on it in the inverted color.
        /// </summary>
        private Image GetImage(int level)
        {
            Image result = new Bitmap(16, 16);
            using (Graphics graphics = Graphics.FromImage(result))
            {
                Color color = Color.FromKnownColor((KnownColor)level);
                Brush brush = new SolidBrush(color);
                graphics.FillRectangle(brush, 0, 0, result.Width, result.Height);
                // Each channel is inverted, e.g. a fill of (0, 128, 255) gives text in (255, 127,
                // 0), so the number stays readable on any fill.
                Brush foreBrush = new SolidBrush(Color.FromArgb(255 - color.R, 255 - color.G, 255 - color.B));
                graphics.DrawString(level.ToString(), new Font("Segoe UI", 8.25f), foreBrush, 0f, 0f);
            }

            return result;
        }

    }
}
