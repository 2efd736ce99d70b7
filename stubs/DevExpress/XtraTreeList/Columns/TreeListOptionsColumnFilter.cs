// Stand-in for DevExpress.XtraTreeList.Columns.TreeListOptionsColumnFilter: whether a column may be filtered (the stand-in filters none).
namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public AutoFilterCondition AutoFilterCondition { get; set; }
    }
}
