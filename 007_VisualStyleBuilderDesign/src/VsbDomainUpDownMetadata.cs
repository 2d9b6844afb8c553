/*
 * Describes RadDomainUpDown to the style builder with a preview holding five items, "Item 0" to
 * "Item 4". RegisterChildInfos runs the base registrations, then adds the DomainUpDownElement
 * through AddItemInfoFromElementRecursive.
 */
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbDomainUpDownMetadata : VsbGenericControlMetadata<RadDomainUpDown>
    {
        public VsbDomainUpDownMetadata()
            : base("RadDomainUpDown")
        {
        }

        protected override RadDomainUpDown CreatePreviewControl()
        {
            RadDomainUpDown radDomainUpDown = new RadDomainUpDown();

            for (int i = 0; i < 5; i++)
            {
                radDomainUpDown.Items.Add("Item " + i.ToString());
            }

            return radDomainUpDown;
        }

        protected override void RegisterChildInfos(RadDomainUpDown control)
        {
            base.RegisterChildInfos(control);
            AddItemInfoFromElementRecursive(control.DomainUpDownElement);
        }
    }
}
