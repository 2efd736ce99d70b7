// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    /// <summary>Two nodes being sorted by a column; a handler sets Result (negative, zero or positive).</summary>
    public class CompareNodeValuesEventArgs : System.EventArgs
    {
        public CompareNodeValuesEventArgs(TreeListNode node1, TreeListNode node2, TreeListColumn column, System.Windows.Forms.SortOrder sortOrder, int result)
        {
            Node1 = node1;
            Node2 = node2;
            Column = column;
            SortOrder = sortOrder;
            Result = result;
        }

        public TreeListNode Node1 { get; }
        public TreeListNode Node2 { get; }
        public TreeListColumn Column { get; }
        public System.Windows.Forms.SortOrder SortOrder { get; }
        public int Result { get; set; }

        /// <summary>The two nodes' values in the compared column.</summary>
        public object NodeValue1 => Node1?.GetValue(Column);
        public object NodeValue2 => Node2?.GetValue(Column);
    }
}
