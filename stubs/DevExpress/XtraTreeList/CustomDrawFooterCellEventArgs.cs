// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.XtraTreeList.Columns;

namespace DevExpress.XtraTreeList
{
    /// <summary>A column's footer cell about to be shown; a handler sets its text.</summary>
    public class CustomDrawFooterCellEventArgs : System.EventArgs
    {
        public CustomDrawFooterCellEventArgs(TreeListColumn column, SummaryItemType itemType, string text)
        {
            Column = column;
            ItemType = itemType;
            Text = text;
        }

        public TreeListColumn Column { get; }
        public SummaryItemType ItemType { get; }
        public string Text { get; set; }
        public bool Handled { get; set; }
    }
}
