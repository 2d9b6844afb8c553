/*
 * Describes RadCheckBox to the style builder. The preview is a three-state check box. An
 * item-style registration is added for the type its button element is themed as. The button
 * element's metadata tree is built recursively, and the check mark primitive is attached under it
 * by hand.
 */
using System;
using Telerik.WinControls.UI;
using Telerik.WinControls;
using System.Drawing;
using Telerik.WinControls.Themes;
using Telerik.WinControls.Primitives;

namespace VisualStyleBuilder.Design
{
    public class VsbCheckBoxMetadata : VsbGenericControlMetadata<RadCheckBox>
    {
        public VsbCheckBoxMetadata():base("RadCheckBox")
        { 
        }
		
		protected override RadCheckBox CreatePreviewControl()
        {
            return new RadCheckBox()
            {
                Text = "RadCheckBox",
                Size = new Size(150, 24),
                IsThreeState = true
            };
        }

        protected override void CreateDefaultRegistrations()
        {
            base.CreateDefaultRegistrations();
            Telerik.WinControls.StyleGroup currentStyleGroup = GetStyleBuilderRegistration();
            // The registration is keyed to the theme-effective type of the button element, read
            // from the typed preview control, so it depends on that preview being available here.
            Type buttonType = this.TypedPreviewControl.ButtonElement.GetThemeEffectiveType();
            currentStyleGroup.Registrations.Add(new Telerik.WinControls.StyleRegistration(BuilderRegistrationType.ItemStyle.ToString(), buttonType.FullName, string.Empty, string.Empty, string.Empty));
        }
		
		protected override void RegisterChildInfos(RadCheckBox control)
        {
            // The root element's first child is taken as the button item, and the as-cast yields
            // null if it isn't a RadItem. The check mark primitive gets its own node with a fixed
            // display name.
            VsbItemMetadata buttonInfo = this.AddItemInfoFromElementRecursive(control.RootElement.Children[0] as RadItem);
            VsbElementMetadata checkmarkInfo = new VsbElementMetadata(control.ButtonElement.CheckMarkPrimitive);
            checkmarkInfo.DisplayText = "CheckMarkElement";
            buttonInfo.AddChildMetadata(checkmarkInfo);
        }
    }
}
