// Stand-in for DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler: handler of GridView.CustomDrawCell.
namespace DevExpress.XtraGrid.Views.Base
{
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
}
