/*
 * Command that centers the preview control in the design view. It is bound to Ctrl+Shift+C and
 * enabled only while an active preview holds a control.
 */
using VisualStyleBuilder.Core;
using System.Windows.Forms;

namespace VisualStyleBuilder.Design
{
    public class CenterControlCommand : VsbCommandBase
    {
        public CenterControlCommand()
            : base(CommandID.CenterControl)
        {
            // The ampersand makes C the menu access key.
            this.Text = "&Center Control";
            Shortcuts.Add(new Telerik.WinControls.RadShortcut(Keys.Shift | Keys.Control, Keys.C));
        }

        protected override bool ExecuteCore(object context)
        {
            VSBApplication.Instance.View.DesignView.CenterPreviewControl();
            return true;
        }

        public override bool CanExecute(object context)
        {
            return VSBApplication.Instance.View.ActivePreview != null && 
                VSBApplication.Instance.View.ActivePreview.PreviewControl != null;
        }
    }
}
