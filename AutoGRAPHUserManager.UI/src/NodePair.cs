/// <summary>
/// Holds two TreeNode references, first and second, and has no behavior.
/// </summary>
internal sealed class NodePair
{
    internal TreeNode first;
    internal TreeNode second;

    public NodePair()
    {
    }
}
