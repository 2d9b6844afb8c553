/*
 * Supplies the dialog title and the two source palettes for the Visual Studio 2022 Light blend;
 * RainbowBlendThemeCommand builds its dialog from these palettes and pairs each color here with
 * the user's replacement by position.
 */
using System.Collections.Generic;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class BlendVisualStudio2022LightThemeCommand : RainbowBlendThemeCommand
    {
        public BlendVisualStudio2022LightThemeCommand(CommandID commandId)
            : base(commandId)
        {
        }

        public override string DialogTitle
        {
            get
            {
                return "Visual Studio 2022 Light Blend";
            }
        }

        /// <summary>
        /// A new list is built on every read, and the base class reads it more than once, so the
        /// palette order and the color order inside each must stay fixed: accent is index 0 and
        /// main index 1.
        /// </summary>
        public override IList<ThemePalette> Palettes
        {
            get
            {
                var palettes = new List<ThemePalette>(2);

                // Accent Palette
                ThemePalette accent = new ThemePalette("Accent Palette", 4);
                accent.Add(new ThemeColor("Accent", System.Drawing.Color.FromArgb(245, 204, 132)));
                accent.Add(new ThemeColor("AccentSelectPivotCell", System.Drawing.Color.FromArgb(251, 242, 228)));
                accent.Add(new ThemeColor("MouseOverBackground", System.Drawing.Color.FromArgb(255, 248, 223)));
                accent.Add(new ThemeColor("Focus", System.Drawing.Color.FromArgb(210, 168, 94)));
                palettes.Add(accent);

                // Main Palette
                var main = new ThemePalette("Main Palette", 8);
                main.Add(new ThemeColor("AccentMain", System.Drawing.Color.FromArgb(170, 192, 255)));
                main.Add(new ThemeColor("AccentMouseOverBackground", System.Drawing.Color.FromArgb(196, 213, 255)));
                main.Add(new ThemeColor("AccentPressedBackground", System.Drawing.Color.FromArgb(95, 111, 164)));
                main.Add(new ThemeColor("MainBorder", System.Drawing.Color.FromArgb(148, 166, 202)));
                main.Add(new ThemeColor("Header", System.Drawing.Color.FromArgb(64, 86, 141)));
                main.Add(new ThemeColor("BaseBackground", System.Drawing.Color.FromArgb(242, 245, 252)));
                main.Add(new ThemeColor("Complementary", System.Drawing.Color.FromArgb(217, 224, 248)));
                main.Add(new ThemeColor("AlternativeBackground", System.Drawing.Color.FromArgb(247, 249, 254)));
                palettes.Add(main);

                // Adding or removing a color also changes what the dialog offers, since the dialog
                // is built from this list.
                return palettes;
            }
        }
    }
}
