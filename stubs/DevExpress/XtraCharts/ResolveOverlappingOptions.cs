// Stand-in for DevExpress XtraCharts (ResolveOverlappingOptions): how overlapping axis labels are handled.
using System;

namespace DevExpress.XtraCharts
{
    public class ResolveOverlappingOptions
    {
        public bool AllowHide { get; set; } = true;
        public bool AllowRotate { get; set; } = true;
        public bool AllowStagger { get; set; } = true;
    }
}
