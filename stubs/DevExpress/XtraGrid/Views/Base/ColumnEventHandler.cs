// Stand-in for DevExpress (ColumnEventHandler): handles an event about one column of a view.
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void ColumnEventHandler(object sender, ColumnEventArgs e);
}
