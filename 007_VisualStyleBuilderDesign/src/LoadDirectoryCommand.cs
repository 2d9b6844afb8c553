/*
 * Configures a LoadCommand for directory loading: its command id, menu text with a D access key, a
 * Ctrl+Shift+O shortcut and ThemeLoadMode.Directory.
 */
using Telerik.WinControls;
using System.Windows.Forms;

namespace VisualStyleBuilder.Design
{
    public class LoadDirectoryCommand : LoadCommand
    {
        public LoadDirectoryCommand()
            : base(CommandID.OpenDirectory)
        {
            this.Text = "Open &Directory...";
            this.Shortcuts.Add(new RadShortcut(Keys.Shift|Keys.Control, Keys.O));
            this.LoadMode = ThemeLoadMode.Directory;
        }
    }
    
}
