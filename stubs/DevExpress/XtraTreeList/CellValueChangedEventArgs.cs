// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    /// <summary>A cell's value was changed by its editor.</summary>
    public class CellValueChangedEventArgs : System.EventArgs
    {
        public CellValueChangedEventArgs(TreeListColumn column, TreeListNode node, object value)
        {
            Column = column;
            Node = node;
            Value = value;
        }

        public TreeListColumn Column { get; }
        public TreeListNode Node { get; }
        public object Value { get; set; }
    }
}
