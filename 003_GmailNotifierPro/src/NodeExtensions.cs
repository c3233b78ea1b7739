/*
 * Disposes a tree node's image, if any, then clears its reference.
 */
using DevComponents.AdvTree;

public static class NodeExtensions
{
    public static void ClearImage(this Node node)
    {
        if (node.Image != null)
        {
            node.Image.Dispose();
            node.Image = null;
        }
    }
}
