// Stand-in for DevExpress.XtraGrid.Views.Grid.InitNewRowEventHandler: handler of InitNewRow.
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);
}
