/*
 * Blends one color into another across theme styles using the options chosen in a color blend
 * dialog. The blend runs either on the selected control's metadata alone or on every control in
 * the view model. Afterwards the styles are synchronized with the theme resolution service, and
 * the theme is marked modified.
 */
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.Themes;
using Telerik.WinControls.UI;
using VisualStyleBuilder.Properties;

namespace VisualStyleBuilder.Design
{
    public class BlendColorCommand : VsbCommandBase
    {
        /// <summary>
        /// One dialog is created per command instance and reused on each run, so the values entered
        /// last time are still there when it opens again.
        /// </summary>
        ColorBlendDialog dialog = new ColorBlendDialog();

        public BlendColorCommand()
            : base(CommandID.BlendColor)
        {
            this.Text = "Blend Color...";
        }

        protected override bool ExecuteCore(object context)
        {
            // A result other than OK ends the command with false before any style is touched.
            if (VSBApplication.Instance.ShowDialog(this.dialog) != DialogResult.OK)
            {
                return false;
            }

            if (this.dialog.applyToCurrentOnlyCheckBox.IsChecked)
            {
                ColorBlender.BlendColor(this.dialog.sourceColorBox.Value,
                    this.dialog.destinationColorBox.Value,
                    (int)this.dialog.thresholdSpinEditor.Value,
                    (float)this.dialog.mixSpinEditor.Value,
                    (double)this.dialog.sensitivitySpinEditor.Value,
                    VSBApplication.Instance.ViewSelection.SelectedControlMetadata);

                StylesheetHelper.Instance.SynchronizeStylesWithThemeResolutionService();
            }
            else
            {
                // Theme changes stay suspended while every control is blended. They resume once
                // after the loop, before the single synchronization.
                ThemeResolutionService.SuspendThemeChange();

                foreach (VsbControlMetadata vsbControlMetadata in VSBApplication.Instance.ViewModel.ControlMetadataList)
                {
                    ColorBlender.BlendColor(this.dialog.sourceColorBox.Value,
                                        this.dialog.destinationColorBox.Value,
                                        (int)this.dialog.thresholdSpinEditor.Value,
                                        (float)this.dialog.mixSpinEditor.Value,
                                        (double)this.dialog.sensitivitySpinEditor.Value,
                                        vsbControlMetadata);
                }
                ThemeResolutionService.ResumeThemeChange();
                StylesheetHelper.Instance.SynchronizeStylesWithThemeResolutionService();
            }

            // Only reached after a confirmed blend, so a cancelled dialog leaves the modified flag
            // alone.
            VSBApplication.Instance.StorageManager.ThemeModified = true;
            return true;
        }
    }
}
