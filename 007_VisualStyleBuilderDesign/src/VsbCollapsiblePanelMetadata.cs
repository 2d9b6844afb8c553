/*
 * Describes RadCollapsiblePanel to the style builder by building its metadata tree by hand instead
 * of recursively. The collapsible panel element is the root. The header element sits under it,
 * holding the header button, text and line elements, and the layout element sits beside the
 * header. The preview gets header text so there is visible text to style.
 */
using Telerik.WinControls.UI;
using Telerik.WinControls.Themes;
using Telerik.WinControls;
using Telerik.WinControls.UI.Docking;
using Telerik.WinControls.Enumerations;

namespace VisualStyleBuilder.Design
{
    public class VsbCollapsiblePanelMetadata : VsbGenericControlMetadata<RadCollapsiblePanel>
    {
        public VsbCollapsiblePanelMetadata()
            : base("RadCollapsiblePanel")
        { 
        }

        protected override RadCollapsiblePanel CreatePreviewControl()
        {
            RadCollapsiblePanel panel = new RadCollapsiblePanel();
            // Without this text the header text element would render empty in the preview.
            panel.CollapsiblePanelElement.HeaderElement.HeaderTextElement.Text = "Header Text";
            return panel;
        }

		protected override void RegisterChildInfos(RadCollapsiblePanel control)
        {
            base.RegisterChildInfos(control);

            // Built as a detached node: every child is added to it first, and it is attached to
            // this metadata only at the end.
            VsbItemMetadata collapsiblePanelInfo = new VsbItemMetadata(control.CollapsiblePanelElement);

            VsbItemMetadata headerElementInfo = new VsbItemMetadata(control.CollapsiblePanelElement.HeaderElement);
            collapsiblePanelInfo.AddChildMetadata(headerElementInfo);

            VsbItemMetadata headerButtonElementInfo = new VsbItemMetadata(control.CollapsiblePanelElement.HeaderElement.HeaderButtonElement);
            // Each child node gets an explicit display name; the header element keeps its default
            // one.
            headerButtonElementInfo.DisplayText = "HeaderButtonElement";
            headerElementInfo.AddChildMetadata(headerButtonElementInfo);

            VsbItemMetadata headerTextElementInfo = new VsbItemMetadata(control.CollapsiblePanelElement.HeaderElement.HeaderTextElement);
            headerTextElementInfo.DisplayText = "HeaderTextElement";
            headerElementInfo.AddChildMetadata(headerTextElementInfo);

            // The line element is registered as element metadata, unlike its item siblings.
            VsbElementMetadata headerLineElementInfo = new VsbElementMetadata(control.CollapsiblePanelElement.HeaderElement.HeaderLineElement);
            headerLineElementInfo.DisplayText = "HeaderLineElement";
            headerElementInfo.AddChildMetadata(headerLineElementInfo);

            VsbItemMetadata layoutElementItemInfo = new VsbItemMetadata(control.CollapsiblePanelElement.LayoutElement);
            layoutElementItemInfo.DisplayText = "CollapsiblePanelLayoutElement";
            collapsiblePanelInfo.AddChildMetadata(layoutElementItemInfo);

            // Attaching last hands over the finished subtree in one step.
            this.AddChildMetadata(collapsiblePanelInfo);
        }
    }
}
