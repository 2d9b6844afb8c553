/*
 * Describes an application menu button to the style builder. The button element goes to the base
 * class, and its action button and three of that button's inner parts become child metadata
 * entries.
 */
namespace VisualStyleBuilder.Design
{
    using Telerik.WinControls;
    using Telerik.WinControls.Themes;
    using Telerik.WinControls.UI;

    public class VsbRibbonBarApplicationMenuMetadata : VsbItemMetadata
    {
        public VsbRibbonBarApplicationMenuMetadata(RadApplicationMenuButtonElement buttonElement)
            : base(buttonElement)
        {
            DisplayText = "ApplicationMenuButton";
            this.AddChildMetadata(new VsbButtonElementMetadata(buttonElement.ActionButton));
            // The fill, border and image parts are added as plain element metadata, each under the
            // action button rather than under the menu button.
            this.AddChildMetadata(new VsbElementMetadata(buttonElement.ActionButton.ButtonFillElement));
            this.AddChildMetadata(new VsbElementMetadata(buttonElement.ActionButton.BorderElement));
            this.AddChildMetadata(new VsbElementMetadata(buttonElement.ActionButton.ImagePrimitive));
        }
    }
}
