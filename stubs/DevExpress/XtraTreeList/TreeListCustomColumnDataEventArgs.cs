// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    /// <summary>Asks for (or hands over) the value of an unbound column in one node.</summary>
    public class TreeListCustomColumnDataEventArgs : EventArgs
    {
        public TreeListCustomColumnDataEventArgs(TreeListNode node, TreeListColumn column, object row, bool isGetData, object value)
        {
            Node = node;
            Column = column;
            Row = row;
            IsGetData = isGetData;
            Value = value;
        }

        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        /// <summary>The data object the node shows.</summary>
        public object Row { get; }
        public bool IsGetData { get; }
        public bool IsSetData => !IsGetData;
        public object Value { get; set; }
    }
}
