// Stand-in for DevExpress.XtraGrid.Columns.OptionsColumnFilter: the filter options of a column.
namespace DevExpress.XtraGrid.Columns
{
    public class OptionsColumnFilter
    {
        public AutoFilterCondition AutoFilterCondition { get; set; }
    
        /// <summary>Whether the column shows a cell in the auto filter row.</summary>
        public bool AllowAutoFilter { get; set; } = true;

        /// <summary>Whether the column can be filtered.</summary>
        public bool AllowFilter { get; set; } = true;
}
}
