// Stand-in for DevExpress (a plain replacement over Windows Forms): only what the code calls.
namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>Where a grid view shows the row for a new item.</summary>
    public enum NewItemRowPosition
    {
        None,
        Top,
        Bottom
    }
}
