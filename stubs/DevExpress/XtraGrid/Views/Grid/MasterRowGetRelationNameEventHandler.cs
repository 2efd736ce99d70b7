// Stand-in for DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationNameEventHandler: handler of MasterRowGetRelationName.
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void MasterRowGetRelationNameEventHandler(object sender, MasterRowGetRelationNameEventArgs e);
}
