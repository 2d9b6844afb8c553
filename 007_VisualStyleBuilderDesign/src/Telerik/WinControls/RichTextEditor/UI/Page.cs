/*
 * Declares the page element, with themeable border and shadow colors, a shadow distance and a
 * shadow on/off switch.
 */
using Telerik.WinControls.Paint;
using System.Drawing.Drawing2D;
using System.Drawing;

namespace Telerik.WinControls.RichTextEditor.UI
{
    internal class Page : VisualElement
    {
        #region Dependency Properties

        /// <summary>
        /// Each property is registered with ElementPropertyOptions.AffectsDisplay, which links
        /// changes from a theme to display updates of the page.
        /// </summary>
        public static readonly RadProperty BorderColorProperty = RadProperty.Register("BorderColor", typeof(Color), typeof(Page), new RadElementPropertyMetadata(Color.LightGray, ElementPropertyOptions.AffectsDisplay));
        public static readonly RadProperty ShadowColorProperty = RadProperty.Register("ShadowColor", typeof(Color), typeof(Page), new RadElementPropertyMetadata(Color.DimGray, ElementPropertyOptions.AffectsDisplay));
        /// <summary>
        /// Registered as float with a default of 5f, so theme values must be floats to match the
        /// registered type.
        /// </summary>
        public static readonly RadProperty ShadowDistanceProperty = RadProperty.Register("ShadowDistance", typeof(float), typeof(Page), new RadElementPropertyMetadata(5f, ElementPropertyOptions.AffectsDisplay));
        public static readonly RadProperty DrawPageShadowProperty = RadProperty.Register("DrawPageShadow", typeof(bool), typeof(Page), new RadElementPropertyMetadata(true, ElementPropertyOptions.AffectsDisplay));

        #endregion
    }
}
