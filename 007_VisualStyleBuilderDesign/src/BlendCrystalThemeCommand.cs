/*
 * Recolors a Crystal theme from the built-in Blue accent palette to the accent palette picked in
 * CrystalBlendDialog. BlendTheme pairs each Blue brush, or a shade derived from it, with the same
 * brush or shade of the chosen palette. It hands every pair to the base class's BlendThemeColor.
 * Gradient brushes also contribute two interpolated stops and their secondary color.
 * BlendThemeStorageColor runs per storage entry and gives the entry shown as "RadDock -
 * DockingGuides" an extra ColorBlender pass before the base handling. Dialog must be read before
 * BlendTheme runs, because BlendTheme uses the dialog field directly.
 */
using System;
using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class BlendCrystalThemeCommand : BlendThemeCommandBase
    {
        /// <summary>
        /// The dark subclass sets this in its constructor. When it is true, BlendTheme skips one
        /// light-only Selected shade.
        /// </summary>
        protected bool isDarkTheme;
        /// <summary>
        /// Created on the first read of Dialog and reused afterwards. BlendTheme reads this field
        /// directly, so Dialog has to be read first.
        /// </summary>
        private CrystalBlendDialog dialog;

        public BlendCrystalThemeCommand() : this(CommandID.BlendCrystalTheme)
        {
        }

        public BlendCrystalThemeCommand(CommandID commandId) : base(commandId)
        {
        }

        public override string ThemeName
        {
            get
            {
                return "Crystal";
            }
        }

        public override RadForm Dialog
        {
            get
            {
                if (dialog == null)
                    dialog = new CrystalBlendDialog();

                return this.dialog;
            }
        }

        protected override void BlendTheme()
        {
            // An item must be selected, and its Tag must hold a CrystalAccentPalette.
            CrystalAccentPalette accentPalette = dialog.accentColorsDropDownList.SelectedItem.Tag as CrystalAccentPalette;
            // The save name joins the theme and palette names: "Crystal" plus a palette named
            // "Green" gives "CrystalGreen".
            VSBApplication.Instance.StorageManager.ThemeSaveName = ThemeName + accentPalette.Name;

            CrystalBrush sourceBrush;
            CrystalBrush destinationBrush;

            // Each state brush of the Blue palette is paired with the same state of the chosen
            // palette, and Blue is always the source.
            sourceBrush = CrystalAccentPalette.Blue.Focus;
            destinationBrush = accentPalette.Focus;
            this.BlendCrystalBrush(sourceBrush, destinationBrush);

            sourceBrush = CrystalAccentPalette.Blue.Normal;
            destinationBrush = accentPalette.Normal;
            this.BlendCrystalBrush(sourceBrush, destinationBrush);

            sourceBrush = CrystalAccentPalette.Blue.MouseOver;
            destinationBrush = accentPalette.MouseOver;
            this.BlendCrystalBrush(sourceBrush, destinationBrush);

            sourceBrush = CrystalAccentPalette.Blue.Selected;
            destinationBrush = accentPalette.Selected;
            // Only the Selected pair passes white as the mixed background color; the other brush
            // pairs leave it null.
            this.BlendCrystalBrush(sourceBrush, destinationBrush, Color.White);

            sourceBrush = CrystalAccentPalette.Blue.Pressed;
            destinationBrush = accentPalette.Pressed;
            this.BlendCrystalBrush(sourceBrush, destinationBrush);

            sourceBrush = CrystalAccentPalette.Blue.Basic;
            destinationBrush = accentPalette.Basic;
            this.BlendCrystalBrush(sourceBrush, destinationBrush);

            Color sourceColor;
            Color destinationColor;

            // Derived shades use the same ColorBlender.Mix call and factor on both sides, so a
            // source tint and its destination stay matched.
            sourceColor = ColorBlender.Mix(CrystalAccentPalette.Blue.Normal.MainColor, Color.White, 0.34901962f);
            destinationColor = ColorBlender.Mix(accentPalette.Normal.MainColor, Color.White, 0.34901962f);
            this.BlendThemeColor(sourceColor, destinationColor);

            Color mix = Color.White;
            // The light theme also maps this Selected tint. The dark variant skips it and only
            // maps the 0.4 tint below.
            if (!isDarkTheme)
            {
                sourceColor = ColorBlender.Mix(mix, CrystalAccentPalette.Blue.Selected.MainColor, 0.34901962f);
                destinationColor = ColorBlender.Mix(mix, accentPalette.Selected.MainColor, 0.34901962f);
                this.BlendThemeColor(sourceColor, destinationColor);
            }

            sourceColor = ColorBlender.Mix(mix, CrystalAccentPalette.Blue.Selected.MainColor, 0.4f);
            destinationColor = ColorBlender.Mix(mix, accentPalette.Selected.MainColor, 0.4f);
            this.BlendThemeColor(sourceColor, destinationColor);
        }

        /// <summary>
        /// Maps one brush: its main color first, then, for gradient brushes, two inner stops and
        /// the secondary color. The mixed background applies only to the main-color pair.
        /// </summary>
        private void BlendCrystalBrush(CrystalBrush sourceBrush, CrystalBrush destinationBrush, Color? mixedBackgroundColor = null)
        {
            Color sourceColor = sourceBrush.MainColor;
            Color destinationColor = destinationBrush.MainColor;
            this.BlendThemeColor(sourceColor, destinationColor, mixedBackgroundColor);

            if (sourceBrush is CrystalGradientBrush)
            {
                var sourceGradient = (CrystalGradientBrush)sourceBrush;
                // Whenever the source is a gradient, the destination brush must be a
                // CrystalGradientBrush too.
                var destinationGradient = destinationBrush as CrystalGradientBrush;

                // Steps are computed per palette, because each gradient spans its own color range.
                var sourceStep = GetColorStep(sourceGradient.MainColor, sourceGradient.SecondaryColor);
                var destinationStep = GetColorStep(destinationGradient.MainColor, destinationGradient.SecondaryColor);

                // Steps 1 and 2 of a three-part split land one third and two thirds of the way
                // from main to secondary. For example, main R 30 and secondary R 90 give a step of
                // 20, so R 50 and R 70.
                var sourceColor1 = sourceStep.AddStepToColor(sourceColor, 1);
                var destinationColor1 = destinationStep.AddStepToColor(destinationColor, 1);
                this.BlendThemeColor(sourceColor1, destinationColor1);

                var sourceColor2 = sourceStep.AddStepToColor(sourceColor, 2);
                var destinationColor2 = destinationStep.AddStepToColor(destinationColor, 2);
                this.BlendThemeColor(sourceColor2, destinationColor2);

                sourceColor = sourceGradient.SecondaryColor;
                destinationColor = destinationGradient.SecondaryColor;
                this.BlendThemeColor(sourceColor, destinationColor);
            }
        }

        /// <summary>
        /// Returns the per-channel difference divided by parts, kept as floats until AddStepToColor
        /// rounds. Alpha is not stepped.
        /// </summary>
        private ColorStep GetColorStep(Color gradientColor1, Color gradientColor2, int parts = 3)
        {
            var step = new ColorStep();
            step.R = (float)(gradientColor2.R - gradientColor1.R) / parts;
            step.G = (float)(gradientColor2.G - gradientColor1.G) / parts;
            step.B = (float)(gradientColor2.B - gradientColor1.B) / parts;
            return step;
        }

        /// <summary>
        /// A per-channel float increment for RGB only, so every color it produces is fully opaque.
        /// </summary>
        private class ColorStep
        {
            public float R
            {
                get;
                set;
            }

            public float G
            {
                get;
                set;
            }

            public float B
            {
                get;
                set;
            }

            public Color AddStepToColor(Color color, int numberOfSteps)
            {
                // Rounding comes after the multiplication, so fractions do not accumulate. A step
                // of 10/3 times 2 is 6.67, which rounds to 7 rather than 3 + 3 = 6.
                var r = color.R + (int)Math.Round(this.R * numberOfSteps, MidpointRounding.AwayFromZero);
                var g = color.G + (int)Math.Round(this.G * numberOfSteps, MidpointRounding.AwayFromZero);
                var b = color.B + (int)Math.Round(this.B * numberOfSteps, MidpointRounding.AwayFromZero);
                // Color.FromArgb throws when a channel leaves 0 to 255. Steps 1 and 2 stay between
                // the two gradient endpoints, so they remain in range.
                return Color.FromArgb(r, g, b);
            }
        }

        /// <summary>
        /// The docking-guides entry gets an extra ColorBlender.BlendColor pass. Every entry, that
        /// one included, then goes through the base handling.
        /// </summary>
        protected override void BlendThemeStorageColor(VsbControlMetadata themeStorage, Color sourceColor, Color destinationColor, Color? mixedBackgroundColor = null)
        {
            if (themeStorage.DisplayText == "RadDock - DockingGuides")
            {
                ColorBlender.BlendColor(sourceColor, destinationColor, 10, 1, 0, themeStorage, mixedBackgroundColor);
            }

            base.BlendThemeStorageColor(themeStorage, sourceColor, destinationColor, mixedBackgroundColor);
        }
    }
}
