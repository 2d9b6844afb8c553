/*
 * Reopens a recent file by handing the clicked path to the view and running the open-from-file
 * command. The base call then clears the selection.
 */
namespace VisualStyleBuilder.Design
{
    using Telerik.WinControls.UI;

    public class RecentFilesCommand : RecentItemCommand
    {
        public RecentFilesCommand()
            : base(CommandID.RecentFiles)
        {
            this.Text = "&Recent Files";
        }

        protected override bool ExecuteCore(object context)
        {
            VSBApplication.Instance.View.FileNameToOpen = this.SelectedPath;
            VSBApplication.Instance.CommandManager.ExecuteCommand(CommandID.OpenXmlFromFile);
            return base.ExecuteCore(context);
        }
    }
}
