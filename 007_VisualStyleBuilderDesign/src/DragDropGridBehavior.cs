/*
 * Starts a drag-drop operation when the left mouse button is pressed over a grid data row, passing
 * that row to the application's drag-drop service before the grid's normal mouse-down handling
 * runs. The row is found by hit-testing the element under the cursor, then scanning the table
 * element's descendants breadth-first for a data row whose bounds contain the point.
 */
using System;
using Telerik.WinControls;
using Telerik.WinControls.UI;
using System.Windows.Forms;
using System.Drawing;

namespace VisualStyleBuilder.Design
{
    public class DragDropGridBehavior : BaseGridBehavior
    {
        public override bool OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                GridDataRowElement row = this.GetDataRowFromPoint(e.Location);
                if (row != null)
                {
                    VSBApplication.Instance.DragDropService.Start(row);
                }
            }
            // The base handler runs whether or not a drag was started.
            return base.OnMouseDown(e);
        }

        private GridDataRowElement GetDataRowFromPoint(Point location)
        {
            RadElement element = this.GridControl.ElementTree.GetElementAtPoint(location);

            // Pressing a button or checkmark inside a row returns no row, so no drag starts there.
            if (element is RadButtonElement || element is RadCheckmark)
            {
                return null;
            }

            foreach (RadElement child in this.GridControl.TableElement.EnumDescendants(Telerik.WinControls.TreeTraversalMode.BreadthFirst))
            {
                GridDataRowElement dataRow = child as GridDataRowElement;
                if (dataRow != null)
                {
                    if (dataRow.ControlBoundingRectangle.Contains(location))
                    {
                        return dataRow;
                    }
                }
            }

            return null;
        }
    }
}
