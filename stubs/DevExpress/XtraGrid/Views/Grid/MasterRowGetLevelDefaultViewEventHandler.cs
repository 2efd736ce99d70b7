// Stand-in for DevExpress.XtraGrid.Views.Grid.MasterRowGetLevelDefaultViewEventHandler: handler of MasterRowGetLevelDefaultView.
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void MasterRowGetLevelDefaultViewEventHandler(object sender, MasterRowGetLevelDefaultViewEventArgs e);
}
