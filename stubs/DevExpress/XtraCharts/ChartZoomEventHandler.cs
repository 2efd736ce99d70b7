// Stand-in for DevExpress XtraCharts (ChartZoomEventHandler).
namespace DevExpress.XtraCharts
{
    public delegate void ChartZoomEventHandler(object sender, ChartZoomEventArgs e);
}
