// Stand-in for DevExpress XtraCharts (HotTrackEventArgs): the chart element under the mouse; never raised here.
using System.ComponentModel;

namespace DevExpress.XtraCharts
{
    public class HotTrackEventArgs : CancelEventArgs
    {
        public HotTrackEventArgs(ChartHitInfo hitInfo)
        {
            HitInfo = hitInfo;
        }

        public ChartHitInfo HitInfo { get; }
    }
}
