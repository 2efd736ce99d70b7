// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList
{
    /// <summary>A column header about to be drawn.</summary>
    public class CustomDrawColumnHeaderEventArgs : System.EventArgs
    {
        public CustomDrawColumnHeaderEventArgs(TreeListColumn column)
        {
            Column = column;
        }

        public TreeListColumn Column { get; }
        public bool Handled { get; set; }
    }
}
