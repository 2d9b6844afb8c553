/*
 * Supplies RadMaskedEditBox preview metadata: a box showing sample text, an element registration
 * for its masked edit box element by theme-effective type, and child metadata from a recursive
 * walk of that element.
 */
using System;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbMaskedEditBoxMetadata : VsbGenericControlMetadata<RadMaskedEditBox>
    {
        public VsbMaskedEditBoxMetadata()
            : base("RadMaskedEditBox") { }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();

            var button = this.GetStyleBuilderRegistration();
            System.Type elementType = TypedPreviewControl.MaskedEditBoxElement.GetThemeEffectiveType();
            button.Registrations.Add(new StyleRegistration(BuilderRegistrationType.ElementRegistration.ToString(), elementType.FullName, string.Empty, string.Empty, string.Empty));
        }

        protected override RadMaskedEditBox CreatePreviewControl()
        {
            return new RadMaskedEditBox() { Text = "MaskedEditBox" };
        }

        protected override void RegisterChildInfos(RadMaskedEditBox control)
        {
            base.RegisterChildInfos(control);
            // Runs after the base registration, so the element's subtree is added after whatever
            // the base added.
            AddItemInfoFromElementRecursive(control.MaskedEditBoxElement);
        }
    }
}
