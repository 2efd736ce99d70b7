// Stand-in for DevExpress.XtraGrid.Views.Grid.FooterCellCustomDrawEventHandler: handler of GridView.CustomDrawFooterCell.
namespace DevExpress.XtraGrid.Views.Grid
{
    public delegate void FooterCellCustomDrawEventHandler(object sender, FooterCellCustomDrawEventArgs e);
}
