/*
 * Groups the ribbon caption's system buttons container and its minimize, maximize and close
 * buttons under one node labelled SystemButtons, built on the ribbon bar element itself. The node
 * returns false from ShouldShowInChildMetadataList.
 */
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class VsbRibbonBarSystemButtonsMetadata : VsbItemMetadata
    {
        public VsbRibbonBarSystemButtonsMetadata(RadRibbonBarElement ribbonBarElement)
            : base(ribbonBarElement)
        {
            this.DisplayText = "SystemButtons";
            this.AddChildMetadata(new VsbElementMetadata(ribbonBarElement.RibbonCaption.SystemButtons));

            this.AddItemInfoFromElement(ribbonBarElement.RibbonCaption.MinimizeButton);
            this.AddItemInfoFromElement(ribbonBarElement.RibbonCaption.MaximizeButton);
            this.AddItemInfoFromElement(ribbonBarElement.RibbonCaption.CloseButton);
        }

        /// <summary>
        /// Returns false unconditionally, so every instance gives the same answer whatever ribbon
        /// bar element it wraps.
        /// </summary>
        protected override bool ShouldShowInChildMetadataList()
        {
            return false;
        }

    }
}
