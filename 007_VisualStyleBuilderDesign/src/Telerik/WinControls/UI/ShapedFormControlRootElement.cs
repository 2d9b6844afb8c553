/*
 * Root element that registers two element properties: a form border width that defaults to 1 and a
 * border color that defaults to the system active-border color. Each has a wrapper property that
 * the hosting control reads and writes.
 */
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using Telerik.WinControls.Design;
using VisualStyleBuilder;

namespace Telerik.WinControls.UI
{
    internal class ShapedFormControlRootElement : RootRadElement
    {
        /// <summary>
        /// The options are passed as raw flag values cast to ElementPropertyOptions.
        /// </summary>
        public static RadProperty FormBorderWidthProperty = RadProperty.Register(
            "FormBorderWidth",
            typeof(int), typeof(ShapedFormControlRootElement),
            new RadElementPropertyMetadata(1, (ElementPropertyOptions)272));

        public static RadProperty BorderColorProperty = RadProperty.Register(
            "BorderColor",
            typeof(Color), typeof(ShapedFormControlRootElement),
            new RadElementPropertyMetadata(Color.FromKnownColor(KnownColor.ActiveBorder),
                (ElementPropertyOptions)258));

        [RadPropertyDefaultValue("BorderColor", typeof(ShapedFormControlRootElement))]
        [Category("Appearance")]
        [Editor(typeof(RadColorEditor), typeof(UITypeEditor))]
        [TypeConverter(typeof(RadColorEditorConverter))]
        public Color BorderColor
        {
            get
            {
                return (Color)this.GetValue(BorderColorProperty);
            }
            set
            {
                this.SetValue(BorderColorProperty, value);
            }
        }

        [RadPropertyDefaultValue("FormBorderWidth", typeof(ShapedFormControlRootElement))]
        [Category("Appearance")]
        public int FormBorderWidth
        {
            get
            {
                // The getter scales the stored width by DpiScaleFactor through
                // TelerikDpiHelper.ScaleInt. The setter stores the value unscaled, so values
                // written are in unscaled units.
                return TelerikDpiHelper.ScaleInt((int)this.GetValue(FormBorderWidthProperty), this.DpiScaleFactor);
            }
            set
            {
                this.SetValue(FormBorderWidthProperty, value);
            }
        }
    }
}
