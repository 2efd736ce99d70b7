// Stand-in for DevExpress.XtraTreeList.Columns.AutoFilterCondition: how a column's filter-row text matches values.
namespace DevExpress.XtraTreeList.Columns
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
