// Stand-in for DevExpress XtraCharts (HotTrackEventHandler): handler of ObjectHotTracked.
namespace DevExpress.XtraCharts
{
    public delegate void HotTrackEventHandler(object sender, HotTrackEventArgs e);
}
