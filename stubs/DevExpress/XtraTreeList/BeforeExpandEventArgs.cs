// Stand-in for DevExpress (BeforeExpandEventArgs): asks whether a node may expand.
namespace DevExpress.XtraTreeList
{
    public class BeforeExpandEventArgs : NodeEventArgs
    {
        public BeforeExpandEventArgs(DevExpress.XtraTreeList.Nodes.TreeListNode node) : base(node)
        {
        }

        public bool CanExpand { get; set; } = true;
    }
}
