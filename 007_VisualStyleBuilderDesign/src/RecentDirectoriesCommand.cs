/*
 * Reopens a directory from the recent list. It sets the clicked path as the file to open and runs
 * the open-directory command, then the base call clears the selection.
 */
namespace VisualStyleBuilder.Design
{
    using Telerik.WinControls.UI;

    public class RecentDirectoriesCommand : RecentItemCommand
    {
        public RecentDirectoriesCommand()
            : base(CommandID.RecentDirectories)
        {
            this.Text = "&Recent Directories";
        }

        protected override bool ExecuteCore(object context)
        {
            VSBApplication.Instance.View.FileNameToOpen = this.SelectedPath;
            VSBApplication.Instance.CommandManager.ExecuteCommand(CommandID.OpenDirectoryFromCommandLine);
            return base.ExecuteCore(context);
        }
    }
}
