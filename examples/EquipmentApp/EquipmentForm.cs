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

        /// <summary>Clicks File > item, as a user would.</summary>
        public void ClickFileMenu(string text)
        {
            var file = (ToolStripMenuItem)menuStrip.Items[0];
            file.DropDownItems.Cast<ToolStripItem>().First(i => i.Text == text).PerformClick();
        }
    }
}
