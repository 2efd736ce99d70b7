// Stand-in for DevExpress XtraCharts (QueryCursorEventHandler).
namespace DevExpress.XtraCharts
{
    public delegate void QueryCursorEventHandler(object sender, QueryCursorEventArgs e);
}
