/*
 * Sorts ListView rows by one column's sub-item text, ascending or descending. It implements the
 * non-generic IComparer over ListViewItem objects. Column 2 is ordered by dotted IPv4 value, every
 * other column by String.Compare, and Descending reverses either result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace MINENEX.Tools.NetParamsModify.Components
{
    class ListViewItemComparer : IComparer
    {
        public int ColumnIndex { get; private set; }
        public SortOrder Order { get; private set; }

        public ListViewItemComparer(int columnIndex, SortOrder order)
        {
            ColumnIndex = columnIndex;
            Order = order;
        }

        /// <summary>
        /// Private, so every instance is built with a column and an order.
        /// </summary>
        private ListViewItemComparer()
        { 
        }

        public long IpToInt(string ip)
        {
            char[] charParser = new char[] { '.' };
            string[] strArrayIp = ip.Split(charParser);
            return (long.Parse(strArrayIp[0]) << 24 |
                    long.Parse(strArrayIp[1]) << 16 |
                    long.Parse(strArrayIp[2]) << 8 |
                    long.Parse(strArrayIp[3]));
        }

        public int Compare(Object x, Object y)
        {
            int returnVal = -1;
            long ip1 = 0;
            long ip2 = 0;
            if (ColumnIndex == 2)
            {
                ip1 = IpToInt(((ListViewItem)x).SubItems[ColumnIndex].Text);
                ip2 = IpToInt(((ListViewItem)y).SubItems[ColumnIndex].Text);
                returnVal = ip1 < ip2 ? -1 : (ip1 == ip2 ? 0 : 1);
                if (Order == SortOrder.Descending)
                {
                    return returnVal *= -1;
                }
            }
            else
            {
                returnVal = String.Compare(((ListViewItem)x).SubItems[ColumnIndex].Text,
                                            ((ListViewItem)y).SubItems[ColumnIndex].Text);
                if (Order == SortOrder.Descending)
                {
                    return returnVal *= -1;
                }
            }
            return returnVal;
        }
    }
}
