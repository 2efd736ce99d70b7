// Stand-in for DevExpress XtraCharts (DashStyle): line dash style.
using System;

namespace DevExpress.XtraCharts
{
    public enum DashStyle
    {
        Empty,
        Solid,
        Dash,
        Dot,
        DashDot,
        DashDotDot
    }
}
