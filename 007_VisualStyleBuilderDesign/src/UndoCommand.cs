/*
 * Undo command bound to Ctrl+Z that leaves both its enabled state and its action to the
 * application's history service. It ignores the context argument and returns whatever Undo
 * reports.
 */
using Telerik.WinControls;
using System.Windows.Forms;

namespace VisualStyleBuilder.Design
{
    public class UndoCommand :VsbCommandBase
    {
        public UndoCommand():base(CommandID.Undo)
        {
            this.Text = "&Undo";
            this.Shortcuts.Add(new RadShortcut(Keys.Control, Keys.Z));
        }

        public override bool CanExecute(object context)
        {
            return VSBApplication.Instance.HistoryService.CanUndo;
        }

        protected override bool ExecuteCore(object context)
        {
            return VSBApplication.Instance.HistoryService.Undo();
        }
    }
}
