// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    /// <summary>Compares two nodes by a column's values; the handler sets Result (&lt;0, 0, &gt;0).</summary>
    public class CustomColumnSortEventArgs : EventArgs
    {
        public CustomColumnSortEventArgs(TreeListColumn column, TreeListNode node1, TreeListNode node2, object nodeValue1, object nodeValue2)
        {
            Column = column;
            Node1 = node1;
            Node2 = node2;
            NodeValue1 = nodeValue1;
            NodeValue2 = nodeValue2;
        }

        public TreeListColumn Column { get; }
        public TreeListNode Node1 { get; }
        public TreeListNode Node2 { get; }
        public object NodeValue1 { get; }
        public object NodeValue2 { get; }
        public int Result { get; set; }
        /// <summary>The data objects the two nodes stand for.</summary>
        public object RowObject1 => Node1?.TreeList?.GetDataRecordByNode(Node1);
        public object RowObject2 => Node2?.TreeList?.GetDataRecordByNode(Node2);
        /// <summary>The order the column is sorted in.</summary>
        public System.Windows.Forms.SortOrder SortOrder => Column != null ? Column.SortOrder : System.Windows.Forms.SortOrder.None;
    }
}
