// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.Data
{
    public enum ColumnSortOrder
    {
        None,
        Ascending,
        Descending
    }
}
