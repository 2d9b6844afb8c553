using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace VisualStyleBuilder.Design
{
    /// <summary>
    /// Input behavior of the main form's element list. An element's detail row holds the property
    /// grid of the element, so while a detail row is current its keys are left to that property
    /// grid instead of moving through the list.
    /// </summary>
    public class GridElementsListBehavior : BaseGridBehavior
    {
        public override bool ProcessKey(KeyEventArgs keys)
        {
            if (this.GridControl.CurrentRow is GridViewDetailsRowInfo)
            {
                return false;
            }

            return base.ProcessKey(keys);
        }
    }
}
