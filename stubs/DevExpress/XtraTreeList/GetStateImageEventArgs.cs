// Stand-in for DevExpress (GetStateImageEventArgs): asks which state image a node shows.
using System;

namespace DevExpress.XtraTreeList
{
    public class GetStateImageEventArgs : EventArgs
    {
        public GetStateImageEventArgs(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            Node = node;
            NodeImageIndex = -1;
        }

        public DevExpress.XtraTreeList.Nodes.TreeListNode Node { get; }
        public int NodeImageIndex { get; set; }
    }
}
