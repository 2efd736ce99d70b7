// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>How the focused cell or row of a grid view is outlined.</summary>
    public enum DrawFocusRectStyle
    {
        None,
        Default = None,
        CellFocus,
        RowFocus,
        RowFullFocus
    }
}
