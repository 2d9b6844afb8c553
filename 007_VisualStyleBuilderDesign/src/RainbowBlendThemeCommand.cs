/*
 * Base for blend commands that show a RainbowBlendDialog built from subclass-supplied palettes,
 * then recolor the theme by pairing each source color with the user's pick at the same position.
 * The dialog is created on the first read of Dialog and cached; BlendTheme uses the dialog field
 * directly, so Dialog must be read before BlendTheme runs.
 */
using System;
using System.Collections.Generic;
using Telerik.WinControls;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    public abstract class RainbowBlendThemeCommand : BlendThemeCommandBase
    {
        private RainbowBlendDialog dialog;
        private string themeName = string.Empty;

        public RainbowBlendThemeCommand(CommandID id)
            : base(id)
        {
        }


        public override RadForm Dialog
        {
            get
            {
                if (this.dialog == null)
                {
                    this.dialog = new RainbowBlendDialog(this.Palettes);
                    this.dialog.Text = this.DialogTitle;
                }

                return this.dialog;
            }
        }

        public override string ThemeName
        {
            get
            {
                if (string.IsNullOrEmpty(themeName))
                {
                    // Removes every "Blend" and "Theme" from the id's text, e.g. the text
                    // "BlendVisualStudio2022LightTheme" would give "VisualStudio2022Light"; an
                    // empty result is recomputed on the next read.
                    this.themeName = this.Id.ToString().Replace("Blend", "").Replace("Theme", "");
                }

                return this.themeName;
            }
        }

        public abstract IList<ThemePalette> Palettes
        {
            get;
        }

        public abstract string DialogTitle
        {
            get;
        }

        protected override void BlendTheme()
        {
            var color = this.dialog.GetNewColorPalettes();
            // The palette count must match the dialog's result, otherwise nothing is changed and
            // an error box is shown.
            if (this.Palettes.Count != color.Count)
            {
                RadMessageBox.Show("There was an error, when trying to blend the new theme.", "Visual Style Builder", System.Windows.Forms.MessageBoxButtons.OK, RadMessageIcon.Error);
                return;
            }

            // The save name joins ThemeName with the current short date and time, formatted by the
            // current culture.
            VSBApplication.Instance.StorageManager.ThemeSaveName = this.ThemeName + "_" + DateTime.Now.ToShortDateString() + "_" + DateTime.Now.ToShortTimeString();

            int j = color.Count;
            for (int i = 0; i < j; i++)
            {
                IList<ThemeColor> paletteColors = this.Palettes[i];
                var newColors = color[i];
                // A mismatch here stops the loop after earlier palettes have already been blended.
                if (paletteColors.Count != newColors.Count)
                {
                    RadMessageBox.Show("There was an internal error, when trying to blend the new theme.", "Visual Style Builder", System.Windows.Forms.MessageBoxButtons.OK, RadMessageIcon.Error);
                    return;
                }

                var k = paletteColors.Count;
                for (var a = 0; a < k; a++)
                {
                    this.BlendThemeColor(paletteColors[a].Color, newColors[a], null);
                }
            }

        }
    }
}
