/*
 * Declares a visual element with one themeable overlay color, which defaults to white at alpha 128
 * of 255.
 */
using System.Drawing;

namespace Telerik.WinControls.RichTextEditor.UI
{
    internal class HeaderFooterContainer : VisualElement
    {
        #region Dependency Properties

        public static readonly RadProperty OverlayColorProperty = RadProperty.Register(
            "OverlayColor", typeof(Color), typeof(HeaderFooterContainer),
            new RadPropertyMetadata(Color.FromArgb(128, 255, 255, 255)));

        #endregion
    }
}
