/*
 * Provides the RadPipsPager preview for the style builder: a 200 by 200 pager with ten pages and
 * its buttons hidden. Its PipsPagerElement tree is registered recursively, and a Change
 * Orientation action is added.
 */
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbPipsPagerMetadata : VsbGenericControlMetadata<RadPipsPager>
    {
        public VsbPipsPagerMetadata() : base("RadPipsPager")
        {
            this.AddActionItem("Change Orientation", this.ChangeOrientation, null);
        }

        protected override RadPipsPager CreatePreviewControl()
        {
            return new RadPipsPager() { Size = new Size(200, 200), NumberOfPages = 10, ButtonsVisibility = ButtonsVisibility.Hide };
        }

        protected override void RegisterChildInfos(RadPipsPager control)
        {
            base.RegisterChildInfos(control);

            this.AddItemInfoFromElementRecursive(control.PipsPagerElement);
        }

        /// <summary>
        /// Flips the orientation: Horizontal becomes Vertical, and any other value, Vertical
        /// included, becomes Horizontal.
        /// </summary>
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
