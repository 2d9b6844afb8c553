/*
 * Describes RadClock to the style builder. The preview is a clock of 134 by 135 pixels. An
 * item-style registration is added for the clock element's theme-effective type. The clock
 * element's tree is registered recursively after the base child infos.
 */
using System;
using Telerik.WinControls.UI;
using System.Drawing;
using Telerik.WinControls.Themes;
using Telerik.WinControls;

namespace VisualStyleBuilder.Design
{
    public class VsbClockMetadata : VsbGenericControlMetadata<RadClock>
    {
        public VsbClockMetadata():base("RadClock")
        {
        }

        protected override RadClock CreatePreviewControl()
        {
            return new RadClock()
            {
                Size = new Size(134, 135)
            };
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();
            Telerik.WinControls.StyleGroup currentStyleGroup = GetStyleBuilderRegistration();
            // The registration reads the clock element from the typed preview control, so it needs
            // that preview to exist.
            Type buttonType = this.TypedPreviewControl.ClockElement.GetThemeEffectiveType();
            currentStyleGroup.Registrations.Add(new Telerik.WinControls.StyleRegistration(BuilderRegistrationType.ItemStyle.ToString(), buttonType.FullName, string.Empty, string.Empty, string.Empty));
        }
        protected override void RegisterChildInfos(RadClock control)
        {
            base.RegisterChildInfos(control);
            this.AddItemInfoFromElementRecursive(control.ClockElement);
        }
    }


}
