/*
 * Recolors a Fluent theme from the BlueGreen accent palette to the palette chosen in
 * FluentBlendDialog. BlendTheme maps the four state colors, then shades derived identically from
 * both palettes. It hands each pair to the base class's BlendThemeColor. The last three shades are
 * mixed over white for the light theme and over grey (51, 51, 51) when isDarkTheme is set. Dialog
 * has to be read before BlendTheme, which uses the dialog field directly.
 */
using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class BlendFluentThemeCommand : BlendThemeCommandBase
    {
        /// <summary>
        /// The dark subclass sets this to true in its constructor. It only chooses the base color
        /// for the last three shades.
        /// </summary>
        protected bool isDarkTheme;
        private FluentBlendDialog dialog;

        public BlendFluentThemeCommand() : this(CommandID.BlendFluentTheme)
        {
        }

        public BlendFluentThemeCommand(CommandID commandId) : base(commandId)
        {
        }

        public override string ThemeName
        {
            get
            {
                return "Fluent";
            }
        }

        public override RadForm Dialog
        {
            get
            {
                // Created once and reused; BlendTheme depends on this having run.
                if (dialog == null)
                    dialog = new FluentBlendDialog();

                return this.dialog;
            }
        }

        protected override void BlendTheme()
        {
            // An item must be selected, with a FluentAccentPalette as its Tag. Its name is
            // appended to "Fluent" or "FluentDark" to form the save name.
            FluentAccentPalette accentPalette = dialog.accentColorsDropDownList.SelectedItem.Tag as FluentAccentPalette;
            VSBApplication.Instance.StorageManager.ThemeSaveName = ThemeName + accentPalette.Name;

            Color sourceColor;
            Color destinationColor;

            sourceColor = FluentAccentPalette.BlueGreen.NormalColor;
            destinationColor = accentPalette.NormalColor;
            // The normal and hover pairs pass white as the mixed background, while the pressed and
            // focus pairs pass null explicitly.
            this.BlendThemeColor(sourceColor, destinationColor, Color.White);

            sourceColor = FluentAccentPalette.BlueGreen.HoverColor;
            destinationColor = accentPalette.HoverColor;
            this.BlendThemeColor(sourceColor, destinationColor, Color.White);

            sourceColor = FluentAccentPalette.BlueGreen.PressedColor;
            destinationColor = accentPalette.PressedColor;
            this.BlendThemeColor(sourceColor, destinationColor, null);

            sourceColor = FluentAccentPalette.BlueGreen.FocusColor;
            destinationColor = accentPalette.FocusColor;
            this.BlendThemeColor(sourceColor, destinationColor, null);

            // The pressed color at alpha 75 is mapped as a pair separate from the opaque pressed
            // color.
            sourceColor = Color.FromArgb(75, FluentAccentPalette.BlueGreen.PressedColor);
            destinationColor = Color.FromArgb(75, accentPalette.PressedColor);
            this.BlendThemeColor(sourceColor, destinationColor, null);

            // The two mixes here put their arguments in opposite orders, white first and then
            // palette color first. Each pair keeps the same order and factor on both sides.
            sourceColor = ColorBlender.Mix(Color.White, FluentAccentPalette.BlueGreen.HoverColor, 0.2f);
            destinationColor = ColorBlender.Mix(Color.White, accentPalette.HoverColor, 0.2f);
            this.BlendThemeColor(sourceColor, destinationColor);

            sourceColor = ColorBlender.Mix(FluentAccentPalette.BlueGreen.PressedColor, Color.White, 0.29803923f);
            destinationColor = ColorBlender.Mix(accentPalette.PressedColor, Color.White, 0.29803923f);
            this.BlendThemeColor(sourceColor, destinationColor);

            Color themeBaseColor;

            // The dark flag changes nothing else in this method.
            if (!isDarkTheme)
                themeBaseColor = Color.White;
            else
                themeBaseColor = Color.FromArgb(51, 51, 51);

            sourceColor = ColorBlender.Mix(themeBaseColor, FluentAccentPalette.BlueGreen.HoverColor, 0.29803923f);
            destinationColor = ColorBlender.Mix(themeBaseColor, accentPalette.HoverColor, 0.29803923f);
            this.BlendThemeColor(sourceColor, destinationColor);

            sourceColor = ColorBlender.Mix(themeBaseColor, FluentAccentPalette.BlueGreen.PressedColor, 0.09803922f);
            destinationColor = ColorBlender.Mix(themeBaseColor, accentPalette.PressedColor, 0.09803922f);
            this.BlendThemeColor(sourceColor, destinationColor);

            sourceColor = ColorBlender.Mix(themeBaseColor, FluentAccentPalette.BlueGreen.FocusColor, 0.050980393f);
            destinationColor = ColorBlender.Mix(themeBaseColor, accentPalette.FocusColor, 0.050980393f);
            this.BlendThemeColor(sourceColor, destinationColor);
        }

        /// <summary>
        /// The docking-guides entry gets an extra ColorBlender.BlendColor pass, and every entry
        /// then reaches the base handling.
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
