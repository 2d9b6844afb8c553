/*
 * Supplies a RadRepeatButton preview with text and registers its button element subtree directly
 * on this metadata after the base registrations.
 */
using System.Windows.Forms;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbRepeatButtonMetadata : VsbGenericControlMetadata<RadRepeatButton>
    {
        public VsbRepeatButtonMetadata()
            : base("RadRepeatButton")
        {
        }

        protected override RadRepeatButton CreatePreviewControl()
        {
            RadRepeatButton btn = new RadRepeatButton();
            btn.Text = "Repeat Button";

            return btn;
        }

        protected override void RegisterChildInfos(RadRepeatButton control)
        {
            base.RegisterChildInfos(control);
            // The button element's whole subtree is attached to this metadata itself rather than
            // to an intermediate node.
            AddItemInfoFromElementRecursive(control.ButtonElement);
        }

    }
}
