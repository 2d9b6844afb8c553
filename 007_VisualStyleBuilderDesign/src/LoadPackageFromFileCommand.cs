/*
 * A LoadCommand with no text or shortcut, set to ThemeLoadMode.FileFromCommandLine under the
 * OpenPackageFromFile command id.
 */
using Telerik.WinControls;
using System.Windows.Forms;
using Telerik.WinControls.Serialization;

namespace VisualStyleBuilder.Design
{
    public class LoadPackageFromFileCommand : LoadCommand
    {
        public LoadPackageFromFileCommand()
            : base(CommandID.OpenPackageFromFile)
        {
            this.LoadMode = ThemeLoadMode.FileFromCommandLine;
        }
    }
}
