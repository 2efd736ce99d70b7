// Stand-in for DevExpress (DropNodesMode): where dragged nodes may be dropped.
namespace DevExpress.XtraTreeList
{
    public enum DropNodesMode
    {
        Default,
        Standard,
        Advanced
    }
}
