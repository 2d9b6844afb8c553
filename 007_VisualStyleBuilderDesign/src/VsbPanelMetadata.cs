/*
 * Supplies RadPanel preview metadata: a panel with sample text whose panel element is walked
 * recursively for child metadata after the base registrations.
 */
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbPanelMetadata : VsbGenericControlMetadata<RadPanel>
    {
        public VsbPanelMetadata()
            : base("RadPanel") { }

        protected override RadPanel CreatePreviewControl()
        {
            return new RadPanel() { Text = "RadPanel" };
        }

        protected override void RegisterChildInfos(RadPanel control)
        {
            base.RegisterChildInfos(control);
            AddItemInfoFromElementRecursive(control.PanelElement);
        }
    }
}
