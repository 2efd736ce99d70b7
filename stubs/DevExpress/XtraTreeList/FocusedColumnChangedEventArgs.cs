// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList
{
    /// <summary>The tree list's focused column changed.</summary>
    public class FocusedColumnChangedEventArgs : System.EventArgs
    {
        public FocusedColumnChangedEventArgs(TreeListColumn oldColumn, TreeListColumn column)
        {
            OldColumn = oldColumn;
            Column = column;
        }

        public TreeListColumn OldColumn { get; }
        public TreeListColumn Column { get; }
    }
}
