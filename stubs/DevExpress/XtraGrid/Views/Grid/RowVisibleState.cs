// Stand-in for DevExpress.XtraGrid.Views.Grid.RowVisibleState: whether a row is in the shown part of a grid.
namespace DevExpress.XtraGrid.Views.Grid
{
    public enum RowVisibleState
    {
        Hidden,
        Visible,
        Partially
    }
}
