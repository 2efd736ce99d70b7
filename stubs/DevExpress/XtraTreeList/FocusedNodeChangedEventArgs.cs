// Stand-in for DevExpress (FocusedNodeChangedEventArgs): the focused node changed.
using System;

namespace DevExpress.XtraTreeList
{
    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(DevExpress.XtraTreeList.Nodes.TreeListNode oldNode, DevExpress.XtraTreeList.Nodes.TreeListNode node)
            : base(node)
        {
            OldNode = oldNode;
        }

        public DevExpress.XtraTreeList.Nodes.TreeListNode OldNode { get; }
    }
}
