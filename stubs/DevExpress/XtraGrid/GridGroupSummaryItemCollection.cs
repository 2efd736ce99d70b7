// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid
{
    /// <summary>The group summaries of a grid view.</summary>
    public class GridGroupSummaryItemCollection : GridSummaryItemCollection
    {
        /// <summary>Adds a summary of the field shown in the column's group footer.</summary>
        public GridGroupSummaryItem Add(DevExpress.Data.SummaryItemType summaryType, string fieldName, DevExpress.XtraGrid.Columns.GridColumn showInGroupColumnFooter)
        {
            var item = new GridGroupSummaryItem(summaryType, fieldName, showInGroupColumnFooter, string.Empty);
            Add(item);
            return item;
        }
    }
}
