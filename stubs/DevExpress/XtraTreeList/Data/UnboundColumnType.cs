// Stand-in for DevExpress.XtraTreeList.Data.UnboundColumnType: the value type of a column not bound to a field
// (Bound: the column is bound).
namespace DevExpress.XtraTreeList.Data
{
    public enum UnboundColumnType
    {
        Bound,
        Integer,
        Decimal,
        DateTime,
        String,
        Boolean,
        Object
    }
}
