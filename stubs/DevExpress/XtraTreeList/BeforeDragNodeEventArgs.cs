// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    /// <summary>A node about to be dragged; a handler may forbid it (CanDrag).</summary>
    public class BeforeDragNodeEventArgs : System.EventArgs
    {
        public BeforeDragNodeEventArgs(TreeListNode node)
        {
            Node = node;
        }

        public TreeListNode Node { get; }
        public bool CanDrag { get; set; } = true;
    }
}
