using System.Linq;
using System.Windows.Forms;
using BRILELIN.Framework;
using BRILELIN.Framework.Form;

namespace EquipmentApp
{
    /// <summary>The equipment app's window: the framework's BRILELINForm as it is.</summary>
    public class EquipmentForm : BRILELINForm
    {
        public BRILELINApplication App { get { return brilelinApp; } }

        public string LogText { get { return textBoxLog.Text; } }

        /// <summary>
        /// Answers the open message box (Re-initialize asks first) by clicking its button.
        /// </summary>
        public static bool ClickMessageBox(string caption, string button)
        {
            var box = Application.OpenForms.Cast<System.Windows.Forms.Form>().FirstOrDefault(f => f.Text == caption);
            if (box == null) return false;
            box.Invoke(new MethodInvoker(() => box.Controls.OfType<Button>().First(b => b.Text == button).PerformClick()));
            return true;
        }

        /// <summary>Clicks File > item, as a user would.</summary>
        public void ClickFileMenu(string text)
        {
            var file = (ToolStripMenuItem)menuStrip.Items[0];
            file.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == text).PerformClick();
        }
    }
}
