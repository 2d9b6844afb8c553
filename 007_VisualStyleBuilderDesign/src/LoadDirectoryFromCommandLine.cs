/*
 * A LoadCommand with no menu text or shortcut, identified by its own command id and set to
 * ThemeLoadMode.DirectoryFromCommandLine.
 */
using Telerik.WinControls;
using System.Windows.Forms;
using Telerik.WinControls.Serialization;

namespace VisualStyleBuilder.Design
{
    public class LoadDirectoryFromCommandLine : LoadCommand
    {
        public LoadDirectoryFromCommandLine()
            : base(CommandID.OpenDirectoryFromCommandLine)
        {
            this.LoadMode = ThemeLoadMode.DirectoryFromCommandLine;
        }
    }
}
