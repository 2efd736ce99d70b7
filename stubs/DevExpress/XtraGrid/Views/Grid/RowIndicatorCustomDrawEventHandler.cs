// Stand-in for DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler.
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);
}
