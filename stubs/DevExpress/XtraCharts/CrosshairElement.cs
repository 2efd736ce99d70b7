// Stand-in for DevExpress XtraCharts (CrosshairElement): crosshair part of one series point.
using System;

namespace DevExpress.XtraCharts
{
    public class CrosshairElement : CrosshairElementBase
    {
        public Series Series { get; }
        public SeriesPoint SeriesPoint { get; }

        public CrosshairElement(Series series, SeriesPoint point)
        {
            Series = series;
            SeriesPoint = point;
        }
    }
}
