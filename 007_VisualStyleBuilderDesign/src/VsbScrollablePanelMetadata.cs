/*
 * Builds the metadata for a scrollable panel preview whose content extends past its bounds, then
 * registers the panel element's tree recursively.
 */
using Telerik.WinControls.UI;
using Telerik.WinControls.Design;
using Telerik.WinControls.Themes.UI;
using Telerik.WinControls.Themes;
using Telerik.WinControls;
using System.Windows.Forms;

namespace VisualStyleBuilder.Design
{
    public class VsbScrollablePanelMetadata : VsbGenericControlMetadata<RadScrollablePanel>
    {
        public VsbScrollablePanelMetadata()
            : base("RadScrollablePanel")
        {
        }

        protected override RadScrollablePanel CreatePreviewControl()
        {
            RadScrollablePanel panel = new RadScrollablePanel();
            panel.AutoScroll = true;
            Label lbl = new Label();
            // A label at (1000, 1000), with AutoScroll turned on, puts content far outside the
            // visible area and gives the panel something to scroll.
            lbl.Location = new System.Drawing.Point(1000, 1000);
            panel.PanelContainer.Controls.Add(lbl);
            return panel;
        }

        protected override void RegisterChildInfos(RadScrollablePanel control)
        {
            base.RegisterChildInfos(control);
            this.AddItemInfoFromElementRecursive(control.PanelElement);
        }
    }
}
