// Stand-in for DevExpress.XtraGrid.Views.Base.RowFilterEventHandler: handler of ColumnView.CustomRowFilter.
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);
}
