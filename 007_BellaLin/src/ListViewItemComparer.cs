using System;
using System.Collections;
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// Orders the rows of the file list by one column: by the value kept in a sub-item's Tag
    /// (date, size, image number) where there is one, else by its text. Equal rows keep their
    /// order (the position before sorting is in the first sub-item's Tag).
    /// </summary>
    public class ListViewItemComparer : IComparer
    {
        private readonly int column;
        private readonly bool descending;

        public ListViewItemComparer(int column, bool descending)
        {
            this.column = column;
            this.descending = descending;
        }

        public int Compare(object x, object y)
        {
            ListViewItem a = (ListViewItem)x;
            ListViewItem b = (ListViewItem)y;
            ListViewItem.ListViewSubItem sa = a.SubItems[column];
            ListViewItem.ListViewSubItem sb = b.SubItems[column];
            int result = (sa.Tag is ulong && sb.Tag is ulong)
                ? ((ulong)sa.Tag).CompareTo((ulong)sb.Tag)
                : string.Compare(sa.Text, sb.Text, StringComparison.CurrentCultureIgnoreCase);
            if (descending)
            {
                result = -result;
            }
            if (result == 0 && a.SubItems[0].Tag is int && b.SubItems[0].Tag is int)
            {
                result = ((int)a.SubItems[0].Tag).CompareTo((int)b.SubItems[0].Tag);
            }
            return result;
        }
    }
}
