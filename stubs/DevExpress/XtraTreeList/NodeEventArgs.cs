// Stand-in for DevExpress (NodeEventArgs): an event about one node.
using System;

namespace DevExpress.XtraTreeList
{
    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            Node = node;
        }

        public DevExpress.XtraTreeList.Nodes.TreeListNode Node { get; }
    }
}
