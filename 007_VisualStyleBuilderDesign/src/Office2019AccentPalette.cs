/*
 * Describes an Office 2019 accent color set, a name plus normal, mouse-over background, mouse-over
 * border and pressed colors, and provides six predefined sets as internal static properties. Each
 * property builds a fresh instance per read, so a caller may change the returned object without
 * affecting later reads. Office2019Palette gathers the six into its AccentColors list.
 */
using System.Drawing;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Four independent color slots; nothing derives one from another, unlike
    /// Windows11AccentPalette, which computes hover and pressed colors from its primary color.
    /// </summary>
    public class Office2019AccentPalette
    {
        /// <summary>
        /// Only the predefined sets fill Name; an instance made directly has a null Name and
        /// default colors.
        /// </summary>
        public string Name { get; set; }
        public Color NormalColor { get; set; }
        public Color MouseOverBackgroundColor { get; set; }
        public Color MouseOverBorderColor { get; set; }

        public Color PressedColor { get; set; }

        /// <summary>
        /// Returns a new object on every read, so two reads are never the same reference; compare
        /// sets by Name.
        /// </summary>
        internal static Office2019AccentPalette Blue
        {
            get
            {
                return new Office2019AccentPalette
                {
                    Name = "Blue",
                    NormalColor = Color.FromArgb(16, 110, 190),
                    MouseOverBackgroundColor = Color.FromArgb(212, 232, 248),
                    MouseOverBorderColor = Color.FromArgb(47, 150, 237),
                    PressedColor = Color.FromArgb(161, 205, 237)
                };
            }
        }

        /// <summary>
        /// The Name values match the property names, e.g. "BlueGreen" without a space.
        /// </summary>
        internal static Office2019AccentPalette BlueGreen
        {
            get
            {
                return new Office2019AccentPalette
                {
                    Name = "BlueGreen",
                    NormalColor = Color.FromArgb(0, 153, 188),
                    MouseOverBackgroundColor = Color.FromArgb(188, 243, 255),
                    MouseOverBorderColor = Color.FromArgb(0, 185, 227),
                    PressedColor = Color.FromArgb(129, 232, 255)
                };
            }
        }

        internal static Office2019AccentPalette Green
        {
            get
            {
                return new Office2019AccentPalette
                {
                    Name = "Green",
                    NormalColor = Color.FromArgb(1, 133, 116),
                    MouseOverBackgroundColor = Color.FromArgb(178, 218, 213),
                    MouseOverBorderColor = Color.FromArgb(1, 191, 167),
                    PressedColor = Color.FromArgb(117, 210, 198)
                };
            }
        }

        internal static Office2019AccentPalette Purple
        {
            get
            {
                return new Office2019AccentPalette
                {
                    Name = "Purple",
                    NormalColor = Color.FromArgb(107, 105, 214),
                    MouseOverBackgroundColor = Color.FromArgb(166, 165, 230),
                    MouseOverBorderColor = Color.FromArgb(143, 118, 252),
                    PressedColor = Color.FromArgb(149, 147, 224)
                };
            }
        }

        internal static Office2019AccentPalette Pink
        {
            get
            {
                return new Office2019AccentPalette
                {
                    Name = "Pink",
                    NormalColor = Color.FromArgb(234, 0, 94),
                    MouseOverBackgroundColor = Color.FromArgb(255, 195, 220),
                    MouseOverBorderColor = Color.FromArgb(253, 0, 156),
                    PressedColor = Color.FromArgb(255, 136, 186)
                };
            }
        }

        /// <summary>
        /// Orange is the last set; Office2019Palette lists the six in declaration order, Blue
        /// first.
        /// </summary>
        internal static Office2019AccentPalette Orange
        {
            get
            {
                return new Office2019AccentPalette
                {
                    Name = "Orange",
                    NormalColor = Color.FromArgb(247, 99, 12),
                    MouseOverBackgroundColor = Color.FromArgb(255, 206, 156),
                    MouseOverBorderColor = Color.FromArgb(255, 78, 78),
                    PressedColor = Color.FromArgb(255, 181, 105)
                };
            }
        }
    }
}
