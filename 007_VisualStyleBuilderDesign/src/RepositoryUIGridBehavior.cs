/*
 * Two grid behaviors that keep drag-on-press from DragDropGridBehavior and turn the Delete key
 * into a delete command on the grid's parent. The repository view deletes its selected items, and
 * the item-states view deletes its selected state.
 */
using Telerik.WinControls.UI;
using System.Windows.Forms;

namespace VisualStyleBuilder.Design
{
    public class RepositoryUIGridBehavior : DragDropGridBehavior
    {
        public override bool ProcessKey(KeyEventArgs keys)
        {
            // The grid's direct parent must be a RepositoryUI, or the cast throws.
            if (keys.KeyCode == Keys.Delete)
            {
                ((RepositoryUI)this.GridControl.Parent).DeleteSelectedItems();
                // Returning true marks Delete as handled, so base key processing is skipped.
                return true;
            }
            
            return base.ProcessKey(keys);
        }
    }

    public class ItemStatesUIGridBehavior : DragDropGridBehavior
    {
        public override bool ProcessKey(KeyEventArgs keys)
        {
            if (keys.KeyCode == Keys.Delete)
            {
                ((ItemStatesUI)this.GridControl.Parent).DeleteSelectedState();
                return true;
            }

            return base.ProcessKey(keys);
        }
    }
}
