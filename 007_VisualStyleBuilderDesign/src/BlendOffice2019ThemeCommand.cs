/*
 * Generates an Office2019 accent variation by swapping the stock Blue accent colors in every
 * control's styles for those of the palette picked in the dialog. The base class loads the
 * built-in theme and shows Dialog before it calls BlendTheme inside a suspended theme change, so
 * the dialog already exists when BlendTheme reads its selection.
 */
namespace VisualStyleBuilder.Design
{
    using System.Drawing;
    using Telerik.WinControls.UI;

    public class BlendOffice2019ThemeCommand : BlendThemeCommandBase
    {
        private Office2019BlendDialog dialog;

        private string themeName = string.Empty;

        public BlendOffice2019ThemeCommand(CommandID commandId)
            : base(commandId)
        {
        }

        public override string ThemeName
        {
            get
            {
                // Computed lazily because the base constructor reads ThemeName before this
                // constructor body runs. The field initializer has already set the field to empty
                // by then. For an Id named BlendOffice2019Theme, the result is Office2019.
                if (string.IsNullOrEmpty(this.themeName))
                {
                    this.themeName = this.Id.ToString().Replace("Blend", "").Replace("Theme", "");
                }

                return this.themeName;
            }
        }

        public override RadForm Dialog
        {
            get
            {
                if (this.dialog == null)
                {
                    this.dialog = new Office2019BlendDialog();
                }

                return this.dialog;
            }
        }

        protected override void BlendTheme()
        {
            var selectedPalette = this.dialog.accentColorsDropDownList.SelectedItem.Tag as Office2019AccentPalette;

            // The save name becomes the theme name plus the palette name. A later run then no
            // longer matches ThemeName, so the base class reloads the built-in theme first.
            VSBApplication.Instance.StorageManager.ThemeSaveName = this.ThemeName + selectedPalette.Name;
            Color sColor = Office2019AccentPalette.Blue.NormalColor;
            Color dColor;

            // replace normal color
            dColor = selectedPalette.NormalColor;
            // The normal and mouse-over pairs pass white as the mixed background, while the border
            // and pressed pairs blend without one.
            this.BlendThemeColor(sColor, dColor, Color.White);

            // Mouse over color
            sColor = Office2019AccentPalette.Blue.MouseOverBackgroundColor;
            dColor = selectedPalette.MouseOverBackgroundColor;
            this.BlendThemeColor(sColor, dColor, Color.White);

            // MouseOverBorderColor
            sColor = Office2019AccentPalette.Blue.MouseOverBorderColor;
            dColor = selectedPalette.MouseOverBorderColor;
            this.BlendThemeColor(sColor, dColor);

            // Pressed color
            sColor = Office2019AccentPalette.Blue.PressedColor;
            dColor = selectedPalette.PressedColor;
            this.BlendThemeColor(sColor, dColor);

            // CalendarDayOfWeekForeColor
            sColor = ColorBlender.Mix(Office2019AccentPalette.Blue.NormalColor, Color.White, 0.3019608f);
            dColor = ColorBlender.Mix(selectedPalette.NormalColor, Color.White, 0.3019608f);
            this.BlendThemeColor(sColor, dColor);
        }

        protected override void BlendThemeStorageColor(Telerik.WinControls.Themes.VsbControlMetadata themeStorage, Color sourceColor, Color destinationColor, Color? mixedBackgroundColor = null)
        {
            // DockingGuides metadata gets an extra pass that forwards the mixed background, and
            // the base pass below still runs for it as well.
            if (themeStorage.DisplayText == "RadDock - DockingGuides")
            {
                ColorBlender.BlendColor(sourceColor, destinationColor, colorAmplifyThreshold: 10, colorAmplifyCoefficient: 1.0f, blendRemainder: 0.0, themeStorage: themeStorage, mixedBackgroundColor: mixedBackgroundColor);
            }

            base.BlendThemeStorageColor(themeStorage, sourceColor, destinationColor, mixedBackgroundColor);
        }
    }
}
