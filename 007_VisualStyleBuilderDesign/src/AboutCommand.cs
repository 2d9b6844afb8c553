using System.Windows.Forms;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Represents the command for showing the About dialog.
    /// </summary>
    public class AboutCommand : VsbCommandBase
    {
        public AboutCommand() : base(CommandID.About)
        {
            this.Text = "About Visual Style Builder";
        }

        protected override bool ExecuteCore(object context)
        {
            AboutBoxDialog dialog = new AboutBoxDialog();
            // Modal. The command reports success whatever the dialog returns.
            dialog.ShowDialog();
            return true;
        }
    }
}
