// Stand-in for DevExpress.XtraGrid.Views.Grid.MasterRowGetRelationCountEventHandler: handler of MasterRowGetRelationCount.
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void MasterRowGetRelationCountEventHandler(object sender, MasterRowGetRelationCountEventArgs e);
}
