/*
 * Grid item view that exposes the element metadata held in its row's "Content" cell.
 */
using Telerik.WinControls.UI;
using Telerik.WinControls.Themes;

namespace VisualStyleBuilder.Design
{
    public class ElementView : ItemViewBase
    {
        public ElementView(GridViewColumn column, GridRowElement row)
            : base(column, row)
        {
        }

        public VsbElementMetadata ElementMetadata
        {
            get
            {
                // Yields null when the cell holds anything other than element metadata.
                return this.RowInfo.Cells["Content"].Value as VsbElementMetadata;
            }
        }
    }
}
