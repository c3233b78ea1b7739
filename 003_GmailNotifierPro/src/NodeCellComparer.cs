/*
 * Orders tree nodes by comparing their cell texts column by column, as a non-generic IComparer for
 * sorting.
 */
using System.Collections;
using DevComponents.AdvTree;

internal sealed class NodeCellComparer : IComparer
{
    public NodeCellComparer()
    {
    }

    public int Compare(object x, object y)
    {
        Node first = x as Node;
        Node second = y as Node;
        int result = 0;

        for (int i = 0; i < first.Cells.Count; i++)
        {
            // If x has more cells and all shared cells match, x sorts first; if y has more, the
            // result stays 0.
            if (second.Cells.Count <= i)
            {
                result = -1;
                break;
            }

            result = string.Compare(first.Cells[i].Text, second.Cells[i].Text);
            if (result != 0)
            {
                // An empty or null text sorts after any other text, so "" against "a" gives 1.
                if (string.IsNullOrEmpty(first.Cells[i].Text))
                    result = 1;
                else if (string.IsNullOrEmpty(second.Cells[i].Text))
                    result = -1;
                break;
            }
        }

        return result;
    }
}
