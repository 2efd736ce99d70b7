// Stand-in for DevExpress.XtraGrid.Columns.AutoFilterCondition: how a column's filter-row text matches values.
namespace DevExpress.XtraGrid.Columns
{
    public enum AutoFilterCondition
    {
        Default,
        Like,
        Equals,
        Contains,
        BeginsWith
    }
}
