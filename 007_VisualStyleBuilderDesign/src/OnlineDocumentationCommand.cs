/*
 * Opens the online help page through Process.Start, from the menu item or the F1 shortcut.
 */
using System;
using Telerik.WinControls;
using System.Windows.Forms;
using System.Diagnostics;

namespace VisualStyleBuilder.Design
{
    public class OnlineDocumentationCommand : VsbCommandBase
    {
        public OnlineDocumentationCommand()
            : base(CommandID.OnlineDocumentation)
        {
            this.Text = "Online &Documentation";

            this.Shortcuts.Add(new RadShortcut(Keys.None, Keys.F1));
        }


        protected override bool ExecuteCore(object context)
        {
            // If starting the process fails, the error text is shown in a message box, and the
            // command still reports success.
            try
            {
                Process.Start("http://www.telerik.com/help/winforms/tools-visual-style-builder-overview.html");
            }
            catch (Exception ex)
            {
                RadMessageBox.Show(ex.Message);
            }

            return true;
        }
    }
}
