using System;
using System.Drawing;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Drags a row of the designer's grids: started on mouse down over a row, the drag begins once
    /// the mouse moves past the system drag distance with the button held, carrying the row's
    /// bound item (a repository item row model, an item state ...).
    /// </summary>
    public class VsbDragDropService : IDisposable
    {
        private Control source;
        private object draggedItem;
        private Point startPoint;

        public void Start(GridDataRowElement row)
        {
            this.Stop();
            if (row == null || row.RowInfo == null || row.ElementTree == null || row.ElementTree.Control == null)
            {
                return;
            }

            this.source = row.ElementTree.Control;
            this.draggedItem = row.RowInfo.DataBoundItem;
            this.startPoint = Control.MousePosition;
            this.source.MouseMove += this.OnSourceMouseMove;
            this.source.MouseUp += this.OnSourceMouseUp;
        }

        private void OnSourceMouseMove(object sender, MouseEventArgs e)
        {
            if ((e.Button & MouseButtons.Left) == 0)
            {
                this.Stop();
                return;
            }

            Size dragSize = SystemInformation.DragSize;
            Point position = Control.MousePosition;
            if (Math.Abs(position.X - this.startPoint.X) < dragSize.Width / 2 + 1 &&
                Math.Abs(position.Y - this.startPoint.Y) < dragSize.Height / 2 + 1)
            {
                return;
            }

            Control dragSource = this.source;
            object item = this.draggedItem;
            this.Stop();
            if (item != null)
            {
                dragSource.DoDragDrop(new DataObject(item), DragDropEffects.Link | DragDropEffects.Copy);
            }
        }

        private void OnSourceMouseUp(object sender, MouseEventArgs e)
        {
            this.Stop();
        }

        private void Stop()
        {
            if (this.source != null)
            {
                this.source.MouseMove -= this.OnSourceMouseMove;
                this.source.MouseUp -= this.OnSourceMouseUp;
            }

            this.source = null;
            this.draggedItem = null;
        }

        public void Dispose()
        {
            this.Stop();
        }
    }

    /// <summary>
    /// The key sequences of the main form (Ctrl+R then a letter).
    /// </summary>
    public class VSBShortcutProvider
    {
        private readonly System.Collections.Generic.List<Telerik.WinControls.RadShortcut> shortcuts = new System.Collections.Generic.List<Telerik.WinControls.RadShortcut>();

        public System.Collections.Generic.List<Telerik.WinControls.RadShortcut> Shortcuts
        {
            get { return this.shortcuts; }
        }
    }
}
