// Stand-in for DevExpress XtraCharts (ViewType): kind of series view.
using System;

namespace DevExpress.XtraCharts
{
    public enum ViewType
    {
        Line,
        SwiftPlot,
        Pie
    }
}
