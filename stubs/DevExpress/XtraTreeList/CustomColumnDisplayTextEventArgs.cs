// Stand-in for DevExpress.XtraTreeList.CustomColumnDisplayTextEventArgs: the text a cell is about to show, which the
// handler may replace.
using System;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(TreeListNode node, TreeListColumn column, object value, string displayText)
        {
            Node = node;
            Column = column;
            Value = value;
            DisplayText = displayText;
        }

        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }
}
