// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    /// <summary>A node being filtered: a handler that decides sets Node.Visible and Handled.</summary>
    public class FilterNodeEventArgs : System.EventArgs
    {
        public FilterNodeEventArgs(TreeListNode node, bool isFitDefaultFilter)
        {
            Node = node;
            IsFitDefaultFilter = isFitDefaultFilter;
        }

        public TreeListNode Node { get; }

        /// <summary>Whether the node passes the tree's own filter.</summary>
        public bool IsFitDefaultFilter { get; }

        public bool Handled { get; set; }
    }
}
