// Stand-in for DevExpress (XtraTreeList.StyleFormatConditions.StyleFormatCondition): the appearance a tree list column's
// cells take when their value meets the condition.
namespace DevExpress.XtraTreeList.StyleFormatConditions
{
    public class StyleFormatCondition : DevExpress.XtraGrid.StyleFormatCondition
    {
        public new DevExpress.XtraTreeList.Columns.TreeListColumn Column { get; set; }

        /// <summary>The value the condition compares the cell's value with.</summary>
        public object Value1 { get; set; }
    }
}
