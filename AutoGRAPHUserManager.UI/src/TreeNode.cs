/// <summary>
/// A tree node with left and right children, a level number and a mark flag. ComputeTag is a static
/// switch that maps six specific inputs to fixed negative values and any other input to -1.
/// </summary>
internal sealed class TreeNode
{
    internal bool isMarked;
    internal ushort level;
    internal TreeNode left;
    internal TreeNode right;

    public TreeNode()
    {
    }

    internal static int ComputeTag(int value)
    {
        switch (value)
        {
            case 23:
                return -16;
            case 24:
                return -15;
            case 26:
                return -13;
            case 28:
                return -5;
            case 30:
                return -14;
            case 31:
                return -10;
            default:
                return -1;
        }
    }
}
