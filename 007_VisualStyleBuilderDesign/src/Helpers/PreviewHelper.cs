/*
 * Renders small preview bitmaps of style repository items and holds a few shared designer sizes,
 * fonts and an embedded-image loader. For a preview, an element is created from the item's type
 * string, the item's settings are applied to it, and then it is painted straight onto a bitmap
 * with GDI+ instead of being laid out in an element tree. Painting goes in layers picked by the
 * element's runtime type: background fill, stretched image, centered text, then a border or arrow
 * outline.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Primitives;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Sizes and fonts the designer's views share.
    /// </summary>
    public static class VsbConstants
    {
        public static class BoundsConstants
        {
            public static readonly Size DefaultPreviewSize = new Size(48, 24);
            public static readonly Padding DefaultCheckBoxPadding = new Padding(4, 2, 4, 2);
        }

        public static class FontConstants
        {
            /// <summary>
            /// A single shared Font instance that lives for the whole process, so callers must use
            /// it without disposing it.
            /// </summary>
            public static readonly Font SymbolFont = new Font(FontFamily.GenericSansSerif, 9f, FontStyle.Bold);
            public static readonly Padding SymbolMargin = new Padding(0, 0, 0, 1);
        }
    }

    /// <summary>
    /// Draws the small previews of repository items: an element of the item's kind carrying the
    /// item's settings, drawn from its fill, border, text and image values.
    /// </summary>
    public static class PreviewHelper
    {
        /// <summary>
        /// The element is new on every call and never joins a tree, which is why it is drawn by the
        /// parentless renderer below; the caller owns the returned bitmap and must dispose it.
        /// </summary>
        public static Bitmap GetPreviewImageForRepositoryItem(StyleRepository item, Size size)
        {
            RadElement element = CreateElementFor(item.ItemType);
            // The settings must be applied before drawing, because the renderer reads only
            // BackColor, ForeColor, Font, Text and Image from the element.
            StylesheetHelper.Instance.ApplyRepositoryItemSettings(element, item);
            return GetPreviewImageForElementWithoutParent(element, size);
        }

        public static Bitmap GetPreviewImageForElementWithoutParent(RadElement element, Size size)
        {
            // Each dimension is clamped to at least 1 because Bitmap rejects zero or negative
            // sizes; for example, Size(0, 24) yields a 1x24 bitmap.
            Bitmap bitmap = new Bitmap(System.Math.Max(size.Width, 1), System.Math.Max(size.Height, 1));
            Rectangle bounds = new Rectangle(Point.Empty, bitmap.Size);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                graphics.SmoothingMode = SmoothingMode.AntiAlias;
                VisualElement visual = element as VisualElement;
                if (visual == null)
                {
                    // Non-visual elements give back an empty bitmap of the requested size.
                    return bitmap;
                }

                FillPrimitive fill = element as FillPrimitive;
                // Only fill primitives and light visual elements paint a background; an empty
                // BackColor leaves the bitmap unpainted.
                if (fill != null || element is LightVisualElement)
                {
                    Color back = visual.BackColor;
                    if (!back.IsEmpty)
                    {
                        using (Brush brush = new SolidBrush(back))
                        {
                            graphics.FillRectangle(brush, bounds);
                        }
                    }
                }

                ImagePrimitive imagePrimitive = element as ImagePrimitive;
                if (imagePrimitive != null && imagePrimitive.Image != null)
                {
                    // The image is stretched to the full bitmap, so its aspect ratio is not kept.
                    graphics.DrawImage(imagePrimitive.Image, bounds);
                }

                TextPrimitive text = element as TextPrimitive;
                if (text != null)
                {
                    // An empty ForeColor falls back to black, and null text or font fall back to
                    // an empty string and the default control font.
                    Color fore = visual.ForeColor.IsEmpty ? Color.Black : visual.ForeColor;
                    TextRenderer.DrawText(graphics, text.Text ?? string.Empty, visual.Font ?? Control.DefaultFont, bounds, fore,
                        TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                }

                if (element is BorderPrimitive || element is ArrowPrimitive)
                {
                    Color fore = visual.ForeColor.IsEmpty ? Color.Black : visual.ForeColor;
                    using (Pen pen = new Pen(fore))
                    {
                        if (element is ArrowPrimitive)
                        {
                            // Draws an 8 by 4 pixel chevron around the centre; for the default
                            // 48x24 size, cx=24 and cy=12 give the points (20,10), (24,14),
                            // (28,10).
                            int cx = bounds.Width / 2, cy = bounds.Height / 2;
                            graphics.DrawLines(pen, new[] { new Point(cx - 4, cy - 2), new Point(cx, cy + 2), new Point(cx + 4, cy - 2) });
                        }
                        else
                        {
                            // Width and height are reduced by one because DrawRectangle with a
                            // one-pixel pen covers width+1 pixels; at 48x24 the outline ends on
                            // column 47 and row 23.
                            graphics.DrawRectangle(pen, 0, 0, bounds.Width - 1, bounds.Height - 1);
                        }
                    }
                }
            }

            return bitmap;
        }

        /// <summary>
        /// "Shape" shares the border element and "Layout" shares the image element; any other
        /// string, including "ImageShape" or null, gets a LightVisualElement, which previews only
        /// its back color.
        /// </summary>
        private static RadElement CreateElementFor(string itemType)
        {
            switch (itemType)
            {
                case "Gradient":
                    return new FillPrimitive();
                case "Border":
                case "Shape":
                    return new BorderPrimitive();
                case "Text":
                    return new TextPrimitive { Text = "Text" };
                case "Image":
                case "Layout":
                    return new ImagePrimitive();
                case "Arrow":
                    return new ArrowPrimitive();
                default:
                    return new LightVisualElement();
            }
        }
    }

    public static class ResourceHelper
    {
        /// <summary>
        /// The image embedded under the name in the type's assembly, or null when there is none.
        /// </summary>
        public static Image ImageFromResource(System.Type type, string resourceName)
        {
            // The resource name must be the full manifest name. The stream is left open, which
            // Image.FromStream needs for as long as the image is used.
            Stream stream = type.Assembly.GetManifestResourceStream(resourceName);
            return stream != null ? Image.FromStream(stream) : null;
        }
    }
}
