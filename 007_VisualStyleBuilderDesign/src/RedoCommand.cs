/*
 * Redo command (Ctrl+Y) that defers entirely to the application's HistoryService: it is enabled
 * when CanRedo holds, and returns whatever Redo returns.
 */
using System.Windows.Forms;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using Telerik.WinControls.Themes;
using Telerik.WinControls.Serialization;

namespace VisualStyleBuilder.Design
{
	public class RedoCommand :VsbCommandBase
	{
        public RedoCommand()
            : base(CommandID.Redo)
		{
			this.Text = "&Redo";
			this.Shortcuts.Add(new RadShortcut(System.Windows.Forms.Keys.Control, System.Windows.Forms.Keys.Y));
		}

		public override bool CanExecute(object context)
		{			
			return VSBApplication.Instance.HistoryService.CanRedo;
		}

		protected override bool ExecuteCore(object context)
		{			
			return VSBApplication.Instance.HistoryService.Redo();
		}
	}
}
