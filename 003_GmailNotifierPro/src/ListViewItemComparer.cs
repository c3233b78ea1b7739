/*
 * Orders list view rows by comparing their subitem texts column by column, and the first column
 * that differs decides the result. Empty text sorts after non-empty text.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

internal sealed class ListViewItemComparer : System.Collections.IComparer
{
    public ListViewItemComparer() {}

    public int Compare(object a, object b)
    {
        var A = a as ListViewItem;
        var B = b as ListViewItem;
        int num = 0;
        for (int i = 0; i < A.SubItems.Count; i++)
        {
            // When B runs out of subitems before A, A sorts first. If A runs out first with all
            // shared columns equal, the loop ends and 0 is returned.
            if (B.SubItems.Count <= i)
            {
                num = -1;
                break;
            }
            num = string.Compare(A.SubItems[i].Text, B.SubItems[i].Text);
            if (num != 0)
            {
                // Example: A is "" and B is "x". string.Compare gives a negative value, but A is
                // empty, so 1 is returned and the empty row goes last. The reverse case returns
                // -1.
                if (string.IsNullOrEmpty(A.SubItems[i].Text))
                {
                    num = 1;
                    break;
                }
                if (!string.IsNullOrEmpty(B.SubItems[i].Text))
                {
                    break;
                }
                num = -1;
                break;
            }
        }
        return num;
    }
}
