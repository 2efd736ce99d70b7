// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.Data;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>A column a view sorts (or groups) its rows by, and in which order.</summary>
    public class GridColumnSortInfo
    {
        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }

        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }
    }
}
