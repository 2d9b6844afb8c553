/*
 * Opens a new control spy form each time the command runs.
 */
using System.Windows.Forms;
using Telerik.WinControls.RadControlSpy;
using Telerik.WinControls;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Displays the Spy form of VSB.
    /// </summary>
    public class ShowSpyCommand : VsbCommandBase
    {
        public ShowSpyCommand()
            : base(CommandID.ShowSpy)
        {
            this.Text = "S&how Spy...";
            this.Shortcuts.Add(new RadShortcut(Keys.Control, Keys.H));
        }

        #region Overrides
        /// <summary>
        /// No CanExecute override, so availability comes from the base class.
        /// </summary>
        protected override bool ExecuteCore(object context)
        {
            VSBApplication.Instance.ShowForm(new RadControlSpyForm());
            return true;
        }
        #endregion
    }
}
