/*
 * Holds the six predefined Windows 11 accent sets, built once by the static constructor in Blue,
 * Red, Yellow, LightBlue, Green, Purple order; Default is not among them and the setter can
 * replace the list.
 */
using System.Collections.Generic;

namespace VisualStyleBuilder.Design
{
    class Windows11Palette
    {
        static Windows11Palette()
        {
            AccentColors = new List<Windows11AccentPalette>
            {
                Windows11AccentPalette.Blue,
                Windows11AccentPalette.Red,
                Windows11AccentPalette.Yellow,
                Windows11AccentPalette.LightBlue,
                Windows11AccentPalette.Green,
                Windows11AccentPalette.Purple,

            };
        }

        public static IList<Windows11AccentPalette> AccentColors { get; set; }
    }
}
