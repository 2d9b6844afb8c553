/*
 * Recolors the Windows 11 theme family (regular, dark, compact and compact dark) from
 * Windows11AccentPalette.Default to the accent palette picked in Windows11BlendDialog. The command
 * id decides the variant. The constructor rejects other ids and writes the dark flag into every
 * palette in Windows11Palette.AccentColors. ThemeName is derived from the id, and BlendTheme
 * resets the flag on both palettes before reading any color. After the four state colors, three
 * derived shades use mixing partners that differ between light and dark variants. Dialog must be
 * read before BlendTheme.
 */
using System.Drawing;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public class BlendWindows11ThemeCommand : BlendThemeCommandBase
    {
        /// <summary>
        /// Created on the first read of Dialog; BlendTheme reads this field directly.
        /// </summary>
        Windows11BlendDialog dialog;
        /// <summary>
        /// Cache for ThemeName; an empty string means it is not derived yet.
        /// </summary>
        string themeName = string.Empty;

        /// <summary>
        /// Accepts only the four Windows 11 ids; any other id throws ArgumentException.
        /// </summary>
        public BlendWindows11ThemeCommand(CommandID commandId) : base(commandId)
        {
            bool isDarkCommand;
            switch (commandId)
            {
                case CommandID.BlendWindows11Theme:
                case CommandID.BlendWindows11CompactTheme:
                    isDarkCommand = false;
                    break;
                case CommandID.BlendWindows11DarkTheme:
                case CommandID.BlendWindows11CompactDarkTheme:
                    isDarkCommand = true;
                    break;
                default:
                    throw new System.ArgumentException("Invalid command");
            }
            // Every instance writes this flag into the same palette objects, reached through the
            // static AccentColors. The last constructed command decides the flag until BlendTheme
            // sets it again.
            foreach (Windows11AccentPalette item in Windows11Palette.AccentColors)
                item.IsDarkTheme = isDarkCommand;
        }

        public override string ThemeName
        {
            get
            {
                // Strips "Blend" and "Theme" from the enum member name.
                // BlendWindows11CompactDarkTheme gives "Windows11CompactDark", which matches
                // ChangeThemeCommand.Win11CompactDarkTheme.
                if (string.IsNullOrEmpty(themeName))
                    themeName = this.Id.ToString().Replace("Blend", "").Replace("Theme", "");
                return themeName;
            }
        }

        public override RadForm Dialog
        {
            get
            {
                if (dialog == null)
                    dialog = new Windows11BlendDialog();

                return this.dialog;
            }
        }

        protected override void BlendTheme()
        {
            // An item must be selected, with a Windows11AccentPalette as its Tag.
            Windows11AccentPalette toColors = dialog.accentColorsDropDownList.SelectedItem.Tag as Windows11AccentPalette;
            VSBApplication.Instance.StorageManager.ThemeSaveName = ThemeName + toColors.Name;

            Color sourceColor;
            Color destinationColor;
            bool hasLightDialog;
            Windows11AccentPalette sourceColors;

            // Both flags are set right before any color is read. The colors then belong to this
            // command's variant, even if another instance changed the shared flags.
            if (this.Id == CommandID.BlendWindows11DarkTheme || this.Id == CommandID.BlendWindows11CompactDarkTheme)
            {
                hasLightDialog = false;
                sourceColors = Windows11AccentPalette.Default;
                sourceColors.IsDarkTheme = true;
                toColors.IsDarkTheme = true;
            }
            else
            {
                hasLightDialog = true;
                sourceColors = Windows11AccentPalette.Default;
                sourceColors.IsDarkTheme = false;
                toColors.IsDarkTheme = false;
            }

            sourceColor = sourceColors.PrimaryColor;
            destinationColor = toColors.PrimaryColor;
            // The primary and selected pairs pass white as the mixed background; the rest pass
            // null.
            this.BlendThemeColor(sourceColor, destinationColor, Color.White);

            sourceColor = sourceColors.SelectedColor;
            destinationColor = toColors.SelectedColor;
            this.BlendThemeColor(sourceColor, destinationColor, Color.White);

            sourceColor = sourceColors.MouseOverColor;
            destinationColor = toColors.MouseOverColor;
            this.BlendThemeColor(sourceColor, destinationColor, null);

            sourceColor = sourceColors.PressedColor;
            destinationColor = toColors.PressedColor;
            this.BlendThemeColor(sourceColor, destinationColor, null);

            // Light variants mix the primary color toward 253 grey; dark variants mix it toward
            // 240 grey with a smaller factor.
            if (hasLightDialog)
            {
                sourceColor = ColorBlender.Mix(sourceColors.PrimaryColor, Color.FromArgb(253, 253, 253), 0.078431375f);
                destinationColor = ColorBlender.Mix(toColors.PrimaryColor, Color.FromArgb(253, 253, 253), 0.078431375f);
                this.BlendThemeColor(sourceColor, destinationColor, null);
            }
            else
            {
                sourceColor = ColorBlender.Mix(sourceColors.PrimaryColor, Color.FromArgb(240, 240, 240), 0.0627451f);
                destinationColor = ColorBlender.Mix(toColors.PrimaryColor, Color.FromArgb(240, 240, 240), 0.0627451f);
                this.BlendThemeColor(sourceColor, destinationColor, null);
            }

            if (hasLightDialog)
            {
                sourceColor = ColorBlender.Mix(sourceColors.PrimaryColor, Color.FromArgb(31, 31, 31), 0.35686275f);
                destinationColor = ColorBlender.Mix(toColors.PrimaryColor, Color.FromArgb(31, 31, 31), 0.35686275f);
                this.BlendThemeColor(sourceColor, destinationColor, null);
            }
            else
            {
                // Dark variants pair a fixed source color with a shade derived from the chosen
                // palette's selected color, instead of deriving both sides the same way.
                sourceColor = Color.FromArgb(11, 72, 129);
                destinationColor = ColorBlender.Mix(toColors.SelectedColor, Color.FromArgb(22, 22, 22), 0.45490196f);
                this.BlendThemeColor(sourceColor, destinationColor, null);
            }

            // The last shade mixes the selected color with white for light variants and with 28
            // grey for dark ones.
            if (hasLightDialog)
            {
                sourceColor = ColorBlender.Mix(sourceColors.SelectedColor, Color.White, 0.92941177f);
                destinationColor = ColorBlender.Mix(toColors.SelectedColor, Color.White, 0.92941177f);
                this.BlendThemeColor(sourceColor, destinationColor, null);
            }
            else
            {
                sourceColor = ColorBlender.Mix(sourceColors.SelectedColor, Color.FromArgb(28, 28, 28), 0.84705883f);
                destinationColor = ColorBlender.Mix(toColors.SelectedColor, Color.FromArgb(28, 28, 28), 0.84705883f);
                this.BlendThemeColor(sourceColor, destinationColor, null);
            }
        }

        /// <summary>
        /// The docking-guides entry gets an extra ColorBlender.BlendColor pass, and every entry
        /// then reaches the base handling.
        /// </summary>
        protected override void BlendThemeStorageColor(VsbControlMetadata themeStorage, Color sourceColor, Color destinationColor, Color? mixedBackgroundColor = null)
        {
            if (themeStorage.DisplayText == "RadDock - DockingGuides")
                ColorBlender.BlendColor(sourceColor, destinationColor, 10, 1, 0, themeStorage, mixedBackgroundColor);

            base.BlendThemeStorageColor(themeStorage, sourceColor, destinationColor, mixedBackgroundColor);
        }
    }
}
