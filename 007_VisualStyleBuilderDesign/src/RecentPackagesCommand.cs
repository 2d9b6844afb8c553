/*
 * Reopens a recent theme package. It gives the clicked path to the view and runs the open-package
 * command, and the base call then clears the selection.
 */
namespace VisualStyleBuilder.Design
{
    using Telerik.WinControls.UI;

    public class RecentPackagesCommand : RecentItemCommand
    {
        public RecentPackagesCommand()
            : base(CommandID.RecentPackages)
        {
            this.Text = "&Recent Packages";
        }

        protected override bool ExecuteCore(object context)
        {
            VSBApplication.Instance.View.FileNameToOpen = this.SelectedPath;
            VSBApplication.Instance.CommandManager.ExecuteCommand(CommandID.OpenPackageFromFile);
            return base.ExecuteCore(context);
        }
    }
}
