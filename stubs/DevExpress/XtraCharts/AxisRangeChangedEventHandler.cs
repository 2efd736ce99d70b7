// Stand-in for DevExpress XtraCharts (AxisRangeChangedEventHandler).
namespace DevExpress.XtraCharts
{
    public delegate void AxisRangeChangedEventHandler(object sender, AxisRangeChangedEventArgs e);
}
