/*
 * Holds the color data for accent palettes: a single-color brush, a two-color gradient brush
 * derived from it, and a static, settable list of the built-in accent palettes.
 */
using System.Collections.Generic;
using System.Drawing;

namespace VisualStyleBuilder.Design
{
    public class CrystalBrush
    {
        public CrystalBrush(Color mainColor)
        {
            this.MainColor = mainColor;
        }

        public Color MainColor { get; set; }
    }

    /// <summary>
    /// Adds a secondary color, so a gradient brush can stand wherever a CrystalBrush is expected.
    /// </summary>
    public class CrystalGradientBrush : CrystalBrush
    {
        public CrystalGradientBrush(Color mainColor, Color secondaryColor) : base(mainColor)
        {
            this.SecondaryColor = secondaryColor;
        }

        public Color SecondaryColor { get; set; }
    }

    public class CrystalPalette
    {
        static CrystalPalette()
        {
            // Fills the list in this order with Blue first; the dialog skips Blue by name.
            CrystalPalette.AccentColors = new List<CrystalAccentPalette>
            {
                CrystalAccentPalette.Blue,
                CrystalAccentPalette.Green,
                CrystalAccentPalette.Purple,
                CrystalAccentPalette.Orange,
                CrystalAccentPalette.Yellow,
                CrystalAccentPalette.Red,
            };
        }

        public static IList<CrystalAccentPalette> AccentColors { get; set; }
    }
}
