/*
 * Holds the six predefined Office 2019 accent sets, built once by the static constructor in Blue,
 * BlueGreen, Green, Purple, Pink, Orange order; the public setter lets callers swap in another
 * list.
 */
using System.Collections.Generic;

namespace VisualStyleBuilder.Design
{
    public class Office2019Palette
    {
        static Office2019Palette()
        {
            AccentColors = new List<Office2019AccentPalette>
            {
                Office2019AccentPalette.Blue,
                Office2019AccentPalette.BlueGreen,
                Office2019AccentPalette.Green,
                Office2019AccentPalette.Purple,
                Office2019AccentPalette.Pink,
                Office2019AccentPalette.Orange
            };
        }

        public static IList<Office2019AccentPalette> AccentColors { get; set; }
    }
}
