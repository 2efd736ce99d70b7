// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using System;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// Asks what a node shows in a column; the handler may replace Value.
    /// </summary>
    public class GetNodeDisplayValueEventArgs : EventArgs
    {
        public GetNodeDisplayValueEventArgs(DevExpress.XtraTreeList.Nodes.TreeListNode node, DevExpress.XtraTreeList.Columns.TreeListColumn column, object value)
        {
            Node = node;
            Column = column;
            Value = value;
        }

        public DevExpress.XtraTreeList.Nodes.TreeListNode Node { get; }
        public DevExpress.XtraTreeList.Columns.TreeListColumn Column { get; }
        public object Value { get; set; }
    }
}
