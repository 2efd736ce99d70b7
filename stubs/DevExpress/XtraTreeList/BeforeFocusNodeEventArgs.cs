// Stand-in for DevExpress (BeforeFocusNodeEventArgs): the node about to get the focus; clearing CanFocus keeps the old one.
namespace DevExpress.XtraTreeList
{
    public class BeforeFocusNodeEventArgs : NodeEventArgs
    {
        public BeforeFocusNodeEventArgs(DevExpress.XtraTreeList.Nodes.TreeListNode oldNode, DevExpress.XtraTreeList.Nodes.TreeListNode node)
            : base(node)
        {
            OldNode = oldNode;
        }

        public DevExpress.XtraTreeList.Nodes.TreeListNode OldNode { get; }
        public bool CanFocus { get; set; } = true;
    }
}
