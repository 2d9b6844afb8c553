/*
 * Builds metadata for a form's MDI control strip. The strip node is named MDIMenu and gets child
 * nodes for its system buttons panel, its fill, and its minimize, maximize and close buttons, each
 * under a fixed display name. VsbFormElementMetadata creates this class for the strip it
 * registers.
 */
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Metadata class for RadFormMdiControlStripItem.
    /// </summary>
    public class VsbFormMdiStripItemMetadata : VsbItemMetadata
    {
        public VsbFormMdiStripItemMetadata(RadFormMdiControlStripItem controlStrip) :
            base(controlStrip)
        {
            this.DisplayText = "MDIMenu";

            VsbElementMetadata elementMetadata = new VsbElementMetadata(controlStrip.SystemButtonsLayout);
            elementMetadata.DisplayText = "MDIStripSystemButtonsPanel";
            this.AddChildMetadata(elementMetadata);

            elementMetadata = new VsbElementMetadata(controlStrip.Fill);
            elementMetadata.DisplayText = "MDIStripFill";
            this.AddChildMetadata(elementMetadata);

            this.AddItemInfoFromElement(controlStrip.MinimizeButton).DisplayText = "MinimizeButton";
            this.AddItemInfoFromElement(controlStrip.MaximizeButton).DisplayText = "MaximizeButton";
            this.AddItemInfoFromElement(controlStrip.CloseButton).DisplayText = "CloseButton";
        }
    }
}
