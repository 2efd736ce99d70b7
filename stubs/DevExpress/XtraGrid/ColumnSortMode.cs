// Stand-in for DevExpress (ColumnSortMode): what a column sorts its rows by.
namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode
    {
        Default,
        Value,
        DisplayText,
        Custom
    }
}
