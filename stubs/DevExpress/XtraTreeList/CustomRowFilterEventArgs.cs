// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    /// <summary>Lets a handler decide whether a node is shown (Visible) when Handled is set.</summary>
    public class CustomRowFilterEventArgs : EventArgs
    {
        public CustomRowFilterEventArgs(TreeListNode node, object row, bool visible)
        {
            Node = node;
            Row = row;
            Visible = visible;
        }

        public TreeListNode Node { get; }
        /// <summary>The data object the node shows.</summary>
        public object Row { get; }
        public bool Visible { get; set; }
        public bool Handled { get; set; }
    }
}
