// Stand-in for DevExpress (ColumnHeaderCustomDrawEventHandler).
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);
}
