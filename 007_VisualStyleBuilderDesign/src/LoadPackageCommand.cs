/*
 * Configures a LoadCommand for package loading, with a G access key in its text, a Ctrl+G shortcut
 * and ThemeLoadMode.Package.
 */
using Telerik.WinControls;
using System.Windows.Forms;

namespace VisualStyleBuilder.Design
{
    public class LoadPackageCommand : LoadCommand
    {       
        public LoadPackageCommand()
            : base(CommandID.OpenPackage)
        {
            this.Text = "Open Packa&ge...";
            this.Shortcuts.Add(new RadShortcut(Keys.Control, Keys.G));
            this.LoadMode = ThemeLoadMode.Package;
        }
    }
}
