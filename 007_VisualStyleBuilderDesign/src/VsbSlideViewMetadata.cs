/*
 * Provides the RadSlideView preview, a 200 by 200 view with five pages, and registers its
 * SlideViewElement tree recursively. It also adds a Change Orientation action that switches
 * Horizontal to Vertical and anything else to Horizontal.
 */
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbSlideViewMetadata : VsbGenericControlMetadata<RadSlideView>
    {
        public VsbSlideViewMetadata() : base("RadSlideView")
        {
            this.AddActionItem("Change Orientation", this.ChangeOrientation, null);
        }

        protected override RadSlideView CreatePreviewControl()
        {
            var control = new RadSlideView() { Size = new Size(200, 200), NumberOfPages = 5 };
            // The handler is attached as the preview is created, so every template refresh shows
            // the current index.
            control.TemplateUpdated += this.SlideView_TemplateUpdated;

            return control;
        }

        private void SlideView_TemplateUpdated(object sender, Telerik.WinControls.UI.SlideView.TemplateUpdatedEventArgs e)
        {
            // The sender is cast to RadSlideViewElement, so the event is expected to come from the
            // element, not from the control. The template text becomes the selected index; for
            // example, index 2 shows "2".
            var element = (RadSlideViewElement)sender;
            element.TemplateElement.Text = element.SelectedIndex.ToString();
        }

        protected override void RegisterChildInfos(RadSlideView control)
        {
            base.RegisterChildInfos(control);

            this.AddItemInfoFromElementRecursive(control.SlideViewElement);
        }

        private void ChangeOrientation(object sender, MetadataActionEventArgs e)
        {
            Orientation orientation;
            if (this.TypedPreviewControl.Orientation == Orientation.Horizontal)
            {
                orientation = Orientation.Vertical;
            }
            else
            {
                orientation = Orientation.Horizontal;
            }

            this.TypedPreviewControl.Orientation = orientation;
        }
    }
}
