// Stand-in for DevExpress XtraCharts (DateTimeGridAlignment): unit of date-time grid steps.
using System;

namespace DevExpress.XtraCharts
{
    public enum DateTimeGridAlignment
    {
        Millisecond,
        Second,
        Minute,
        Hour,
        Day,
        Week,
        Month,
        Quarter,
        Year
    }
}
