/*
 * Orders ListView items by the text of one column, case-insensitively. The result is negated for
 * descending order, and every pair compares equal when the order is None. SetSortOrder flips the
 * direction when the same column is chosen again, and switches to a new column in ascending order.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace PMAdminControls
{
    internal class ListItemSorter : IComparer
    {
        private int ColumnToSort;
        private SortOrder OrderOfSort;
        private CaseInsensitiveComparer ObjectCompare;

        public ListItemSorter(int column)
        {
            ColumnToSort = column;
            OrderOfSort = SortOrder.Ascending;
            ObjectCompare = new CaseInsensitiveComparer();
        }

        public ListItemSorter()
        {
            ColumnToSort = 0;
            OrderOfSort = SortOrder.Ascending;
            ObjectCompare = new CaseInsensitiveComparer();
        }

        public int Compare(object x, object y)
        {
            ListViewItem itemX = (ListViewItem)x;
            ListViewItem itemY = (ListViewItem)y;

            // make sure both items have a sub item in the sorted column
            while (itemX.SubItems.Count <= ColumnToSort)
            {
                // This mutates the items in place: rows shorter than the sorted column gain empty
                // subitems and then sort as empty text.
                itemX.SubItems.Add("");
            }
            while (itemY.SubItems.Count <= ColumnToSort)
            {
                itemY.SubItems.Add("");
            }

            int compareResult = ObjectCompare.Compare(itemX.SubItems[ColumnToSort].Text, itemY.SubItems[ColumnToSort].Text);

            if (OrderOfSort == SortOrder.Ascending)
                return compareResult;
            else if (OrderOfSort == SortOrder.Descending)
                return -compareResult;
            else
                return 0;
        }

        /// <summary>
        /// For example, when column 2 is sorted ascending, SetSortOrder(2) gives descending and a
        /// second SetSortOrder(2) gives ascending again, while SetSortOrder(0) selects column 0
        /// ascending. When the order is None, choosing the same column yields Ascending.
        /// </summary>
        public void SetSortOrder(int col)
        {
            if (col == SortColumn)
            {
                Order = (Order == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
            }
            else
            {
                SortColumn = col;
                Order = SortOrder.Ascending;
            }
        }

        public int SortColumn
        {
            get { return ColumnToSort; }
            set { ColumnToSort = value; }
        }

        public SortOrder Order
        {
            get { return OrderOfSort; }
            set { OrderOfSort = value; }
        }
    }
}
