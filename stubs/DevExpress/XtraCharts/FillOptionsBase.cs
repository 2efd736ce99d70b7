// Stand-in for DevExpress XtraCharts (FillOptionsBase): options of a fill mode.
using System;

namespace DevExpress.XtraCharts
{
    public abstract class FillOptionsBase
    {
    }
}
