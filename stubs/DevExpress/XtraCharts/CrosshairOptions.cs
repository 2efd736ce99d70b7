// Stand-in for DevExpress XtraCharts (CrosshairOptions): crosshair settings of a chart.
using System;

namespace DevExpress.XtraCharts
{
    public class CrosshairOptions
    {
        public string GroupHeaderPattern { get; set; }
        public bool ShowCrosshairLabels { get; set; } = true;
        public bool HighlightPoints { get; set; } = true;
        public bool ShowGroupHeaders { get; set; } = true;
        public bool ShowOnlyInFocusedPane { get; set; } = true;

        public CrosshairValueSelectionMode ValueSelectionMode { get; set; } = CrosshairValueSelectionMode.Exact;
    }
}
