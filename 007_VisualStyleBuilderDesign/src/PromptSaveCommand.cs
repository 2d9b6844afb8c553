/*
 * Asks whether to save unsaved theme changes and turns the answer into a result that callers use
 * to decide whether to go on.
 */
using System.Windows.Forms;
namespace VisualStyleBuilder.Design
{
    public class PromptSaveCommand : VsbCommandBase
    {
        public PromptSaveCommand()
            : base(CommandID.PromptSave)
        {
        }

        #region Overrides
        public override bool CanExecute(object context)
        {
            // Enabled only when the theme has changes and the settings ask for a prompt.
            return VSBApplication.Instance.StorageManager.ThemeModified && VSBApplication.Instance.Settings.PromptForSave;
        }

        protected override bool ExecuteCore(object context)
        {
            DialogResult result = PromptUser();
            // No returns true, so the caller goes on without saving; Cancel returns false.
            if(result != DialogResult.Yes)
                return result == DialogResult.No;

            // On Yes the result is whatever the Save command reports, so a failed save also stops
            // the caller.
            return VSBApplication.Instance.CommandManager.ExecuteCommand(CommandID.Save);
        }
        #endregion

        #region Private methods
        private DialogResult PromptUser()
        {
            string text = "There are unsaved changes in the currently edited theme. Do you want to save them?";
            string caption = "Visual Style Builder";
            return VSBApplication.Instance.ShowMessageBox(text, caption, MessageBoxButtons.YesNoCancel, Telerik.WinControls.RadMessageIcon.Exclamation);
        }
        #endregion
    }
}
