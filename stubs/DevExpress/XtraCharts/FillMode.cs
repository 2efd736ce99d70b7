// Stand-in for DevExpress XtraCharts (FillMode): how a strip is filled.
using System;

namespace DevExpress.XtraCharts
{
    public enum FillMode
    {
        Empty,
        Solid,
        Gradient,
        Hatch
    }
}
