/*
 * Element with themeable border and selection colors that adds one Page followed by one
 * HeaderFooterContainer as children.
 */
using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.RichTextEditor.UI;

namespace Telerik.WinForms.RichTextEditor
{
    internal class RadRichTextBox : VisualElement
    {
        public static readonly RadProperty BorderColorProperty = RadProperty.Register("BorderColor", typeof(Color), typeof(RadRichTextBox), new RadPropertyMetadata(Color.LightBlue));
        /// <summary>
        /// The fill uses the stroke's blue at alpha 128, so the fill is half-transparent while the
        /// stroke is opaque.
        /// </summary>
        public static readonly RadProperty SelectionFillColorProperty = RadProperty.Register("SelectionFillColor", typeof(Color), typeof(RadRichTextBox), new RadPropertyMetadata(Color.FromArgb(128, 0, 115, 255)));
        public static readonly RadProperty SelectionStrokeColorProperty = RadProperty.Register("SelectionStrokeColor", typeof(Color), typeof(RadRichTextBox), new RadPropertyMetadata(Color.FromArgb(255, 0, 115, 255)));

        protected override void CreateChildElements()
        {
            // Base children are created first, so the page and the header/footer container come
            // after them in Children.
            base.CreateChildElements();

            this.Children.Add(new Page());
            this.Children.Add(new HeaderFooterContainer());
        }
    }
}
