// Stand-in for DevExpress XtraCharts (NumericGridAlignment): unit of numeric grid steps.
using System;

namespace DevExpress.XtraCharts
{
    public enum NumericGridAlignment
    {
        Ones,
        Tenths,
        Hundredths,
        Tens,
        Hundreds,
        Thousands,
        Millions,
        Billions,
        Custom
    }
}
