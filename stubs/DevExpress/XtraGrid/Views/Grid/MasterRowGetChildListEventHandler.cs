// Stand-in for DevExpress.XtraGrid.Views.Grid.MasterRowGetChildListEventHandler: handler of MasterRowGetChildList.
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void MasterRowGetChildListEventHandler(object sender, MasterRowGetChildListEventArgs e);
}
