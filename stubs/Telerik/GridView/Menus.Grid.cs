// Stand-in for the control library's context menu behaviour the grid needs (Telerik.WinControls.UI):
// RadContextMenu's drop-down and items, and showing a drop-down as a WinForms ContextMenuStrip
// (check-on-click items toggle, then their Click runs).
using System.Drawing;
using System.Windows.Forms;

namespace Telerik.WinControls.UI
{
    public partial class RadContextMenu
    {
        public RadContextMenu()
        {
            DropDown = new RadDropDownMenu();
            Items = DropDown.Items ?? (DropDown.Items = new RadItemOwnerCollection());
        }

        public RadDropDownMenu DropDown { get; private set; }
    }

    public partial class RadDropDownMenu
    {
        /// <summary>Shows the items over the control at the location; returns the shown strip.</summary>
        public ContextMenuStrip Show(Control control, Point location)
        {
            ContextMenuStrip strip = new ContextMenuStrip();
            AddItems(strip.Items, Items);
            strip.Show(control, location);
            return strip;
        }

        private static void AddItems(ToolStripItemCollection target, RadItemCollection items)
        {
            if (items == null) return;
            foreach (RadItem item in items)
            {
                if (item is RadMenuSeparatorItem) { target.Add(new ToolStripSeparator()); continue; }
                RadMenuItem menuItem = item as RadMenuItem;
                ToolStripMenuItem entry = new ToolStripMenuItem(item.Text) { Name = item.Name, Checked = menuItem?.IsChecked ?? false };
                entry.Click += (s, e) =>
                {
                    if (menuItem != null && menuItem.CheckOnClick) entry.Checked = menuItem.IsChecked = !menuItem.IsChecked;
                    item.PerformClick();
                };
                if (menuItem != null) AddItems(entry.DropDownItems, menuItem.Items);
                target.Add(entry);
            }
        }
    }
}
