/*
 * Recolors a Material theme using two choices from MaterialBlendDialog: a primary palette mapped
 * from Indigo and an accent palette mapped from Orange. BlendTheme pairs each state color and
 * several white-mixed shades of the fixed source palette with the same derivation from the chosen
 * palette. Each pair goes to the base class's BlendThemeColor with no mixed background. Unlike the
 * Crystal, Fluent and Windows 11 commands, it has no dark flag and no storage-level override.
 * Dialog must be read before BlendTheme, which uses the dialog field directly.
 */
using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class BlendMaterialThemeCommand : BlendThemeCommandBase
    {
        /// <summary>
        /// Created on the first read of Dialog and reused; BlendTheme reads it directly.
        /// </summary>
        private MaterialBlendDialog dialog;

        public BlendMaterialThemeCommand() : base(CommandID.BlendMaterialTheme)
        {
        }

        public override string ThemeName
        {
            get
            {
                return "Material";
            }
        }

        public override RadForm Dialog
        {
            get
            {
                if (dialog == null)
                    dialog = new MaterialBlendDialog();

                return this.dialog;
            }
        }

        protected override void BlendTheme()
        {
            // Both drop-downs need a selection, with a PrimaryPalette and an AccentPalette as
            // their Tags.
            PrimaryPalette primaryPalette = dialog.primaryColorsDropDownList.SelectedItem.Tag as PrimaryPalette;
            AccentPalette accentPalette = dialog.accentColorsDropDownList.SelectedItem.Tag as AccentPalette;
            // The save name joins "Material", the primary name and the accent name.
            VSBApplication.Instance.StorageManager.ThemeSaveName = ThemeName + primaryPalette.Name + accentPalette.Name;

            Color sourceColor;
            Color destinationColor;

            // Primary block: Indigo is the fixed source for normal, hover, pressed and focus.
            sourceColor = PrimaryPalette.Indigo.NormalColor;
            destinationColor = primaryPalette.NormalColor;
            this.BlendThemeColor(sourceColor, destinationColor);

            sourceColor = PrimaryPalette.Indigo.HoverColor;
            destinationColor = primaryPalette.HoverColor;
            this.BlendThemeColor(sourceColor, destinationColor);

            sourceColor = PrimaryPalette.Indigo.PressedColor;
            destinationColor = primaryPalette.PressedColor;
            this.BlendThemeColor(sourceColor, destinationColor);

            sourceColor = PrimaryPalette.Indigo.FocusColor;
            destinationColor = primaryPalette.FocusColor;
            this.BlendThemeColor(sourceColor, destinationColor);

            // The same palette color mixed at different factors, 0.5 here and 0.2 below, forms
            // separate pairs, so each tint level maps to its own counterpart.
            sourceColor = ColorBlender.Mix(Color.White, PrimaryPalette.Indigo.FocusColor, 0.5f);
            destinationColor = ColorBlender.Mix(Color.White, primaryPalette.FocusColor, 0.5f);
            this.BlendThemeColor(sourceColor, destinationColor);

            sourceColor = ColorBlender.Mix(Color.White, PrimaryPalette.Indigo.NormalColor, 0.2f);
            destinationColor = ColorBlender.Mix(Color.White, primaryPalette.NormalColor, 0.2f);
            this.BlendThemeColor(sourceColor, destinationColor);

            sourceColor = ColorBlender.Mix(Color.White, PrimaryPalette.Indigo.FocusColor, 0.2f);
            destinationColor = ColorBlender.Mix(Color.White, primaryPalette.FocusColor, 0.2f);
            this.BlendThemeColor(sourceColor, destinationColor);

            // The argument order is reversed here, palette color first and white second. Both
            // sides keep that order, so the pair still matches.
            sourceColor = ColorBlender.Mix(PrimaryPalette.Indigo.FocusColor, Color.White, 0.38039216f);
            destinationColor = ColorBlender.Mix(primaryPalette.FocusColor, Color.White, 0.38039216f);
            this.BlendThemeColor(sourceColor, destinationColor);

            // Accent block: Orange is the fixed source for normal, hover and pressed. No accent
            // focus color is mapped.
            sourceColor = AccentPalette.Orange.NormalColor;
            destinationColor = accentPalette.NormalColor;
            this.BlendThemeColor(sourceColor, destinationColor);

            sourceColor = AccentPalette.Orange.HoverColor;
            destinationColor = accentPalette.HoverColor;
            this.BlendThemeColor(sourceColor, destinationColor);

            sourceColor = AccentPalette.Orange.PressedColor;
            destinationColor = accentPalette.PressedColor;
            this.BlendThemeColor(sourceColor, destinationColor);

            // Two hover tints at different factors give two separate pairs.
            sourceColor = ColorBlender.Mix(Color.White, AccentPalette.Orange.HoverColor, 0.3019608f);
            destinationColor = ColorBlender.Mix(Color.White, accentPalette.HoverColor, 0.3019608f);
            this.BlendThemeColor(sourceColor, destinationColor);

            sourceColor = ColorBlender.Mix(Color.White, AccentPalette.Orange.HoverColor, 0.69803923f);
            destinationColor = ColorBlender.Mix(Color.White, accentPalette.HoverColor, 0.69803923f);
            this.BlendThemeColor(sourceColor, destinationColor);
        }
    }
}
