// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// Asks which select image a node shows (-1: none).
    /// </summary>
    public class GetSelectImageEventArgs : EventArgs
    {
        public GetSelectImageEventArgs(DevExpress.XtraTreeList.Nodes.TreeListNode node, bool focusedNode)
        {
            Node = node;
            FocusedNode = focusedNode;
            NodeImageIndex = -1;
        }

        public DevExpress.XtraTreeList.Nodes.TreeListNode Node { get; }
        public bool FocusedNode { get; }
        public int NodeImageIndex { get; set; }
    }
}
