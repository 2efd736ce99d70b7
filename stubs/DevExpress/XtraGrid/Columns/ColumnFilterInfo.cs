// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid.Columns
{
    /// <summary>A column's filter: its condition as text, empty when the column is not filtered.</summary>
    public class ColumnFilterInfo
    {
        public string FilterString { get; set; } = string.Empty;
    }
}
