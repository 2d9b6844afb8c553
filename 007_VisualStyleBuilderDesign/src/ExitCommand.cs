/*
 * Command that closes the main application view; the ampersand in its text makes E the menu access
 * key.
 */
using VisualStyleBuilder.Core;

namespace VisualStyleBuilder.Design
{
    public class ExitCommand : VsbCommandBase
    {
        public ExitCommand()
            : base(CommandID.Exit)
        {
            this.Text = "&Exit";
        }

        protected override bool ExecuteCore(object context)
        {
            VSBApplication.Instance.View.Close();
            return true;
        }
    }
}
