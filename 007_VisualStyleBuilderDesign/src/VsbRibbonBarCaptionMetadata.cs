/*
 * Builds the style builder's description of a ribbon bar's caption area. It adds child metadata
 * for the caption layout and text, the application menu button, the quick access toolbar, the
 * system buttons, and the help, expand and MDI buttons, and it names most of them.
 */
namespace VisualStyleBuilder.Design
{
    using Telerik.WinControls;
    using Telerik.WinControls.Themes;
    using Telerik.WinControls.UI;

    public class VsbRibbonBarCaptionMetadata : VsbItemMetadata
    {
        public VsbRibbonBarCaptionMetadata(RadRibbonBarElement ribbonBarElement)
            : base(ribbonBarElement)
        {
            DisplayText = "RibbonBarCaption";

            this.AddChildMetadata(new VsbElementMetadata(ribbonBarElement.RibbonCaption.CaptionLayout));
            this.AddChildMetadata(new VsbElementMetadata(ribbonBarElement.RibbonCaption.CaptionLayout.CaptionTextElement));

            this.AddChildMetadata(new VsbRibbonBarApplicationMenuMetadata(ribbonBarElement.ApplicationButtonElement));
            this.AddChildMetadata(new VsbRibbonBarQATMetadata(ribbonBarElement.QuickAccessToolBar));

            this.AddChildMetadata(new VsbRibbonBarSystemButtonsMetadata(ribbonBarElement));

            // These three buttons are made visible on the live ribbon element, so this constructor
            // changes the ribbon it describes as well as building metadata.
            ribbonBarElement.MDIbutton.Visibility = ElementVisibility.Visible;
            ribbonBarElement.HelpButton.Visibility = ElementVisibility.Visible;
            ribbonBarElement.ExpandButton.Visibility = ElementVisibility.Visible;

            VsbButtonElementMetadata helpButton = new VsbButtonElementMetadata(ribbonBarElement.HelpButton);
            helpButton.DisplayText = "RibbonHelpButton";
            this.AddChildMetadata(helpButton);

            VsbButtonElementMetadata expandButton = new VsbButtonElementMetadata(ribbonBarElement.ExpandButton);
            this.AddChildMetadata(expandButton);

            
            // Each call returns the entry it added, and that entry is renamed at once. Note that
            // the maximize button is listed as the restore button.
            AddItemInfoFromElement(ribbonBarElement.MDIbutton).DisplayText = "MDIMenuButtonsItem";
            AddItemInfoFromElement(ribbonBarElement.MDIbutton.MinimizeButton).DisplayText = "MDIMenuMinimizeButton";
            AddItemInfoFromElement(ribbonBarElement.MDIbutton.MaximizeButton).DisplayText = "MDIMenuRestoreButton";
            AddItemInfoFromElement(ribbonBarElement.MDIbutton.CloseButton).DisplayText = "MDIMenuCloseButton";
        }

        public override IElementSelector CreateOwnSelector(string state)
        {
            return base.CreateOwnSelector(state);
        }

        /// <summary>
        /// Always false, whatever state the ribbon is in.
        /// </summary>
        protected override bool ShouldShowInChildMetadataList()
        {
            return false;
        }
    }
}
