/*
 * Holds a named set of four colors for a control's normal, hover, pressed and focused states, and
 * supplies six fixed presets through internal static properties. Each preset getter builds a fresh
 * instance on every read, so a caller may change the colors of the object it gets back without
 * altering what later reads return.
 */
using System.Windows.Forms;
using System.Drawing;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Plain data holder: nothing here checks or links the four colors, so any combination is
    /// accepted, including a palette left at the default Color.Empty values.
    /// </summary>
    public class FluentAccentPalette
    {
        /// <summary>
        /// Label for the palette; each preset sets it to the same text as the name of the property
        /// that returns it.
        /// </summary>
        public string Name
        { get; set; }
        public Color NormalColor
        { get; set; }
        public Color HoverColor
        { get; set; }
        public Color PressedColor
        { get; set; }
        public Color FocusColor
        { get; set; }

        /// <summary>
        /// Every FromArgb call in the presets passes three components, so each preset color is
        /// fully opaque (alpha 255); decimal and hex literals both give red, green and blue bytes
        /// in that order.
        /// </summary>
        internal static FluentAccentPalette BlueGreen
        {           
            get
            {
                // A new object on each get means two reads never return the same reference, so
                // comparing presets by reference is always false; compare by Name or by colors.
                return new FluentAccentPalette()
                {
                    Name = "BlueGreen",
                    NormalColor = Color.FromArgb(0, 153, 188),
                    HoverColor = Color.FromArgb(0, 191, 232),
                    PressedColor = Color.FromArgb(0, 135, 164),
                    FocusColor = Color.FromArgb(0x15, 0xd7, 0xff)
                };
            }
        }

        internal static FluentAccentPalette Purple
        {
            get
            {
                return new FluentAccentPalette()
                {
                    Name = "Purple",
                    NormalColor = Color.FromArgb(0x9a, 0x00, 0x89),
                    HoverColor = Color.FromArgb(0xc2, 0x39, 0xb3),
                    PressedColor = Color.FromArgb(0x80, 0x00, 0x74),
                    FocusColor = Color.FromArgb(0xff, 0x02, 0xe3)
                };
            }
        }

        internal static FluentAccentPalette Blue
        {
            get
            {
                return new FluentAccentPalette()
                {
                    Name = "Blue",
                    NormalColor = Color.FromArgb(40, 73, 236),
                    HoverColor = Color.FromArgb(79, 107, 237),
                    PressedColor = Color.FromArgb(32, 61, 189),
                    FocusColor = Color.FromArgb(0x7c, 0x96, 0xf9)
                };
            }
        }

        internal static FluentAccentPalette Orange
        {
            get
            {
                return new FluentAccentPalette()
                {
                    Name = "Orange",
                    NormalColor = Color.FromArgb(0xff, 0x8c, 0x00),
                    HoverColor = Color.FromArgb(0xd4, 0x73, 0x00),
                    PressedColor = Color.FromArgb(0xb0, 0x5e, 0x0d),
                    FocusColor = Color.FromArgb(0xff, 0xc8, 0x3d)
                };
            }
        }

        internal static FluentAccentPalette Green
        {
            get
            {
                return new FluentAccentPalette()
                {
                    Name = "Green",
                    NormalColor = Color.FromArgb(0x7c, 0xd3, 0x00),
                    HoverColor = Color.FromArgb(0x9a, 0xd9, 0x3a),
                    PressedColor = Color.FromArgb(0x59, 0x9b, 0x00),
                    FocusColor = Color.FromArgb(0xd1, 0xec, 0x3c)
                };
            }
        }

        internal static FluentAccentPalette Grey
        {
            get
            {
                return new FluentAccentPalette()
                {
                    Name = "Grey",
                    NormalColor = Color.FromArgb(0x69, 0x79, 0x7e),
                    HoverColor = Color.FromArgb(0xa0, 0xae, 0xb2),
                    PressedColor = Color.FromArgb(0x4a, 0x54, 0x59),
                    FocusColor = Color.FromArgb(0x71, 0x60, 0xe8)
                };
            }
        } 
    }
}
