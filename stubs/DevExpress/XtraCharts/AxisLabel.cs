// Stand-in for DevExpress XtraCharts (AxisLabel): labels along an axis.
using System;

namespace DevExpress.XtraCharts
{
    public class AxisLabel
    {
        public ResolveOverlappingOptions ResolveOverlappingOptions { get; } = new ResolveOverlappingOptions();
        public string TextPattern { get; set; }
        public System.Drawing.Font Font { get; set; }
        public System.Drawing.Color TextColor { get; set; }
    }
}
