// Stand-in for DevExpress XtraCharts (ChartHitInfo): what lies at a point of the chart.
using System.Drawing;

namespace DevExpress.XtraCharts
{
    public class ChartHitInfo
    {
        public ChartHitInfo(Point hitPoint, SeriesPoint seriesPoint)
        {
            HitPoint = hitPoint;
            SeriesPoint = seriesPoint;
        }

        public Point HitPoint { get; }
        public SeriesPoint SeriesPoint { get; }
        public bool InSeries => SeriesPoint != null;
    }
}
