/*
 * Shows the settings dialog from the main view and copies the edited values into the application
 * settings only when the user confirms with OK.
 */
using System.Windows.Forms;
using Telerik.WinControls;

namespace VisualStyleBuilder.Design
{
    public class EditSettingsCommand : VsbCommandBase
    {
        public EditSettingsCommand()
            : base(CommandID.EditSettings)
        {
            this.Text = "&Settings...";
            this.Shortcuts.Add(new RadShortcut(Keys.Control, System.Windows.Forms.Keys.V, Keys.S));
        }

        public override bool CanExecute(object context)
        {
            // Enabled only while the main view is the active form, so it cannot run from inside
            // another dialog.
            return Form.ActiveForm == VSBApplication.Instance.View;
        }

        protected override bool ExecuteCore(object context)
        {
            using (VsbSettingsDialog dialog = new VsbSettingsDialog())
            {
                if (VSBApplication.Instance.ShowDialog(dialog) == DialogResult.OK)
                {
                    VSBApplication.Instance.Settings.CopyFrom(dialog.EditedSettings);
                }
            }
            // Reports success even when the dialog is cancelled; the using block disposes the
            // dialog either way.
            return true;
        }
    }
}
