/*
 * Orders ListView items by the text of one subitem column, flipping the result for descending
 * order.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace FENVATEC.CONTROL
{
    public class ListViewItemComparer : IComparer
    {
        public int Column { get; set; } = 0;
        public SortOrder SortOrder { get; set; } = SortOrder.Ascending;

        public ListViewItemComparer() { }

        public ListViewItemComparer(int column, SortOrder order = SortOrder.Ascending)
        {
            Column = column;
            SortOrder = order;
        }
        public int Compare(object x, object y)
        {
            int retVal = -1;
            // Plain string comparison, so "10" sorts before "9"; both arguments must be
            // ListViewItems with a subitem at Column.
            retVal = String.Compare(((ListViewItem)x).SubItems[Column].Text, ((ListViewItem)y).SubItems[Column].Text);
            if (SortOrder == SortOrder.Descending)
                retVal *= -1;
            return retVal;
        }
    }
}
