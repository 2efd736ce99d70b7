// Stand-in for DevExpress (BeforeCollapseEventArgs): asks whether a node may collapse.
namespace DevExpress.XtraTreeList
{
    public class BeforeCollapseEventArgs : NodeEventArgs
    {
        public BeforeCollapseEventArgs(DevExpress.XtraTreeList.Nodes.TreeListNode node) : base(node)
        {
        }

        public bool CanCollapse { get; set; } = true;
    }
}
