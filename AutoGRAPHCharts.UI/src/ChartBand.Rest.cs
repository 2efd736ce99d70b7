using System;
using DevExpress.XtraCharts;

sealed partial class ChartBand
{
    /// <summary>
    /// Offset of a hovered argument from the start of the band, as text: a time span on a time
    /// axis, a distance on a numeric one.
    /// </summary>
    internal string GetPrmTimeValue(ValueType value)
    {
        if (scaleType == ScaleType.DateTime && value is DateTime)
            return formatters.ToCustomString(((DateTime)value).Subtract(startDate), "d:hh:mm:ss");
        if (scaleType == ScaleType.Numerical && value is double)
            return formatters.ToCustomString((double)value - startValue, "0.###");
        return string.Empty;
    }
}
