// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
using DevExpress.Data;

namespace DevExpress.XtraGrid
{
    /// <summary>A total shown under a column: the kind of total, the field it is taken over and its format.</summary>
    public class GridSummaryItem
    {
        public GridSummaryItem()
        {
        }

        public GridSummaryItem(SummaryItemType summaryType, string fieldName, string displayFormat)
        {
            SummaryType = summaryType;
            FieldName = fieldName;
            DisplayFormat = displayFormat;
        }

        public SummaryItemType SummaryType { get; set; }
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
    }
}
