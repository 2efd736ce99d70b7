// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid
{
    /// <summary>Whether a column is filtered by its values or by the text shown.</summary>
    public enum ColumnFilterMode
    {
        Value,
        DisplayText
    }
}
