// Stand-in for DevExpress (ColumnView): a grid view that shows its rows in columns; base of GridView.
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
    public class ColumnView : BaseView
    {
        public GridColumnCollection Columns { get; } = new GridColumnCollection();
        public string ViewCaption { get; set; }
    }
}
