using System;
using System.Collections;
using System.Windows.Forms;

namespace NMS_PCBANKS_Explorer
{
    /// <summary>
    /// Orders result rows by pak, then by file, ignoring case as RemoveDuplicatesInLVResults does,
    /// so that rows equal but for case always stand next to each other.
    /// </summary>
    public class ListViewItemComparer : IComparer
    {
        public int Compare(object x, object y)
        {
            var itemX = (ListViewItem)x;
            var itemY = (ListViewItem)y;
            int result = string.Compare(itemX.SubItems[0].Text, itemY.SubItems[0].Text, StringComparison.OrdinalIgnoreCase);
            if (result == 0)
            {
                result = string.Compare(itemX.SubItems[1].Text, itemY.SubItems[1].Text, StringComparison.OrdinalIgnoreCase);
            }
            return result;
        }
    }
}
