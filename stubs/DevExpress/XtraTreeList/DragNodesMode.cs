// Stand-in for DevExpress (DragNodesMode): how many nodes the user may drag at once.
namespace DevExpress.XtraTreeList
{
    public enum DragNodesMode
    {
        None,
        Single,
        Multiple
    }
}
