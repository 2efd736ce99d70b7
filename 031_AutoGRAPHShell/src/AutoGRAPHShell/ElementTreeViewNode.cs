namespace AutoGRAPHShell
{
    public class ElementTreeViewNode
    {
    }
}
