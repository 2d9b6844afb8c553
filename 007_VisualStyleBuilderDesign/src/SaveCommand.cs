/*
 * Save command built on the save-as command and bound to Ctrl+S. It asks for the dialog only when
 * no theme is loaded, and it is enabled only when the base check passes and the loaded theme is
 * marked modified.
 */
using Telerik.WinControls;
using Telerik.WinControls.UI;
using System.Windows.Forms;


namespace VisualStyleBuilder.Design
{
    public class SaveCommand : SaveAsCommand
    {
        public SaveCommand() : 
            base(CommandID.Save)
        {
            this.Text = "&Save";
            this.Shortcuts.Add(new RadShortcut(Keys.Control, Keys.S));
        }

        protected override bool ShouldShowDialog()
        {
            if (!VSBApplication.Instance.StorageManager.ThemeLoaded)
            {
                return true;
            }
            return false;
        }

        public override bool CanExecute(object context)
        {
            return base.CanExecute(context) && VSBApplication.Instance.StorageManager.ThemeModified;
        }
    }
}
