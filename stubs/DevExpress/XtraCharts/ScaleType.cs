// Stand-in for DevExpress XtraCharts (ScaleType): how an axis reads its values.
using System;

namespace DevExpress.XtraCharts
{
    public enum ScaleType
    {
        Qualitative,
        Numerical,
        DateTime,
        Auto
    }
}
