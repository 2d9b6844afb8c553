// Stand-in for the drop-down part of the drop-down list of Telerik.WinControls.UI: a click on the
// list opens its items (texts and images) in a menu under it, a WinForms ContextMenuStrip; the item
// chosen there becomes the selected item.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public partial class RadDropDownList
    {
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button != MouseButtons.Left || this.Items.Count == 0)
            {
                return;
            }

            ContextMenuStrip menu = new ContextMenuStrip();
            foreach (RadListDataItem item in this.Items)
            {
                RadListDataItem chosen = item;
                ToolStripMenuItem entry = new ToolStripMenuItem(item.Text, item.Image) { Checked = item == this.SelectedItem };
                entry.Click += (sender, args) =>
                {
                    this.SelectedItem = chosen;
                    this.Invalidate();
                };
                menu.Items.Add(entry);
            }

            menu.Closed += (sender, args) => this.BeginInvoke((Action)menu.Dispose);
            menu.Show(this, new Point(0, this.Height));
        }
    }
}
