// Stand-in for DevExpress XtraCharts (SolidFillOptions): solid fill of a strip.
using System;

namespace DevExpress.XtraCharts
{
    public class SolidFillOptions : FillOptionsBase
    {
    }
}
