// Stand-in for DevExpress XtraCharts (ChartToolTipOptions): tooltip settings of a chart.
using System;

namespace DevExpress.XtraCharts
{
    public class ChartToolTipOptions
    {
        public bool ShowForPoints { get; set; } = true;
        public bool ShowForSeries { get; set; }
    }
}
