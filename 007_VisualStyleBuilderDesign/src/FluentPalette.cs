/*
 * Keeps one static, settable list of accent palettes, which the static constructor fills with five
 * built-in entries before first use; FluentBlendDialog reads it to fill its drop-down.
 */
using System.Collections.Generic;

namespace VisualStyleBuilder.Design
{
    public class FluentPalette
    {
        static FluentPalette()
        {
            AccentColors = new List<FluentAccentPalette>()
            {
                FluentAccentPalette.Purple,
                FluentAccentPalette.Blue,
                FluentAccentPalette.Orange,
                FluentAccentPalette.Green,
                FluentAccentPalette.Grey
            };
        }

        public static IList<FluentAccentPalette> AccentColors
        {
            get;
            set;
        }
    }
}
