/*
 * ChartSegment holds one span of the abscissa, either a time range or a numeric range, together
 * with the status info that applies to it. ChartSeries extends ChartElement. Its constructors
 * split the ordinate text into title and label and record the value or time extent of the data.
 * When status codes are present, they also scan those codes into runs and turn each run into a
 * segment through SegmentFactory. Callers then get axis bounds from ResolveMinValue,
 * ResolveMaxValue or the time getters, and find the segment under a point with FindSegmentByValue
 * or FindSegmentByTime.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

using AGInterfaces;
using AutoGRAPHCharts.UI.Properties;

internal sealed class ChartSegment
{
    internal readonly DateTime    StartTime;
    internal readonly DateTime    EndTime;
    internal readonly double      StartValue;
    internal readonly double      EndValue;
    /// <summary>
    /// Kind tells which pair of bounds is filled; the other pair keeps its default,
    /// DateTime.MinValue or 0.
    /// </summary>
    internal readonly AbscissType Kind;
    internal readonly DevSwitchPrmStatusInfo StatusInfo;
    private ChartSegment(DevSwitchPrmStatusInfo statusInfo) => StatusInfo = statusInfo;
    internal ChartSegment( DateTime startTime, DateTime endTime, DevSwitchPrmStatusInfo statusInfo)
        : this(statusInfo) {
        StartTime         = startTime;
        EndTime           = endTime;
        Kind              = AbscissType.ntimetype;
    }
    internal ChartSegment(double startValue, double endValue, DevSwitchPrmStatusInfo statusInfo)
        : this(statusInfo) {
        StartValue        = startValue;
        EndValue          = endValue;
        Kind              = AbscissType.simpletype;
    }
}

internal sealed class ChartSeries : ChartElement
{
    private readonly int[]             Statuses;
    private readonly ValueUpdateType[] vuts;
    /// <summary>
    /// Starts empty, so the Find methods return null instead of throwing when no statuses were
    /// supplied.
    /// </summary>
    internal ChartSegment[]    Segments = new ChartSegment[0];

    /// <summary>
    /// A null Title or Label concatenates as an empty string, so the delimiter text still appears.
    /// </summary>
    internal string LegendText => Title + Resources.FDevParamsGroupChartNDX_DkStateName + Label
                                  + (UsesTimeSpan ? Resources.FDevParamsGroupChartNDX_PrmLblFullZoomFitOrdinate 
                                                  : Resources.FDevParamsGroupChartNDX_PrmLblFullDefaultOrdinateText); 

    /// <summary>
    /// The DateTime constructor leaves both totals at 0.
    /// </summary>
    private readonly double totalMin;              // min point value in all array:
    private readonly double totalMax;              // max point value in all array:
    internal bool UsesTimeSpan;

    internal System.Drawing.Color Color { get; private set; }
    internal SolidBrush Brush { get; private set; }

    internal readonly ChartType ChartKind;
    internal readonly string Unit;
    internal readonly bool HasTitle;
    internal readonly string Title;
    internal readonly bool HasLabel;
    internal readonly string Label;

    /// <summary>
    /// Set only by the DateTime constructor; after the double constructor, both getters return
    /// DateTime.MinValue.
    /// </summary>
    readonly DateTime startDateTime;
    readonly DateTime endDateTime;

    /// <summary>
    /// With ordinate "A&lt;delim&gt;B", Title is A and Label is B; without the delimiter, the whole
    /// text is the label and there is no title; parts beyond the second are ignored; aYDouble must
    /// be non-empty or Min throws.
    /// </summary>
    internal ChartSeries(DevPrmChartInfo dpInfo, GraphArrays gaGraphArrays, double[] aYDouble) : base(dpInfo, gaGraphArrays) {

        var fs = dpInfo.ordinate != null ? dpInfo.ordinate : string.Empty;
        var arrFunctionParams = fs.Trim().Split(new [] {Resources.FDevParamsGroupChartNDX_FunctionDelimiter}, StringSplitOptions.None);
        var ss = arrFunctionParams.Length > 1 ? arrFunctionParams[0] : string.Empty;
        var d  = arrFunctionParams.Length > 1 ? arrFunctionParams[1] : arrFunctionParams[0];
        if (!string.IsNullOrWhiteSpace( d )) {
            Label = d;
            HasLabel = true;
            if (!string.IsNullOrWhiteSpace( ss )) {
                Title = ss;
                HasTitle = true;
            }
        }
        ChartKind  = dpInfo.chartType;
        Unit       = dpInfo.unit;
        // Only the first ordinate element is checked, and a TimeSpan there forces HasLabel even
        // when Label is null.
        UsesTimeSpan = gaGraphArrays.ordinate.Length > 0 && gaGraphArrays.ordinate.GetValue(0) is TimeSpan;
        if (UsesTimeSpan) HasLabel = true;
        totalMin   = aYDouble.Min();
        totalMax   = aYDouble.Max();
        Statuses   = gaGraphArrays.statuses;
        vuts       = gaGraphArrays.updates;
        if (Statuses != null) Segments = setXvalLabels( AbscissKind, gaGraphArrays.absciss );
    }

    internal ChartSeries(DevPrmChartInfo dpInfo, GraphArrays gaGraphArrays, DateTime[] aYDateTimes) : base(dpInfo, gaGraphArrays) {

        var fs = dpInfo.ordinate != null ? dpInfo.ordinate : string.Empty;
        var arrFunctionParams = fs.Trim().Split(new [] {Resources.FDevParamsGroupChartNDX_FunctionDateTimeDelimiter}, StringSplitOptions.None);
        var ss = arrFunctionParams.Length > 1 ? arrFunctionParams[0] : string.Empty;
        var ds = arrFunctionParams.Length > 1 ? arrFunctionParams[1] : arrFunctionParams[0];
        if (!string.IsNullOrWhiteSpace( ds )) {
            Label = ds;
            HasLabel = true;
            if (!string.IsNullOrWhiteSpace( ss )) {
                Title = ss;
                HasTitle = true;
            }
        }
        ChartKind  = dpInfo.chartType;
        Unit       = dpInfo.unit;
        UsesTimeSpan = gaGraphArrays.ordinate.Length > 0 && gaGraphArrays.ordinate.GetValue(0) is TimeSpan;
        if (UsesTimeSpan) HasLabel = true;
        startDateTime = aYDateTimes.Min(); 
        endDateTime   = aYDateTimes.Max();
        Statuses   = gaGraphArrays.statuses;
        vuts       = gaGraphArrays.updates;
        if (Statuses != null) Segments = setXvalLabels( AbscissKind, gaGraphArrays.absciss );
    }

    /// <summary>
    /// A configured min wins; otherwise fromZero pulls the bound down to 0 unless the data is
    /// negative: totalMin 5 gives 0, totalMin -3 gives -3.
    /// </summary>
    internal double ResolveMinValue(bool fromZero) {
        var min = ChartInfo.min;
        if (min.HasValue) return min.GetValueOrDefault();
        if (!fromZero) return totalMin;
        return totalMin < 0 ? totalMin : 0;
    }
    internal DateTime GetMinTime() => startDateTime;
    internal double ResolveMaxValue() => ChartInfo.max ?? totalMax;
    internal DateTime GetMaxTime() => endDateTime;

    /// <summary>
    /// Boundaries are inclusive and the first match wins, and Segments is ordered by status key, so
    /// a point shared by two segments goes to the lower key.
    /// </summary>
    internal ChartSegment FindSegmentByValue(double valueDouble) 
        => Segments.FirstOrDefault(xLbel => xLbel.StartValue <= valueDouble && valueDouble <= xLbel.EndValue);
    internal ChartSegment FindSegmentByTime(DateTime valueDateTime) 
        => Segments.FirstOrDefault(xLbel => xLbel.StartTime <= valueDateTime && valueDateTime <= xLbel.EndTime);
    internal void SetColor(Color value) {
        Color = value;
        Brush = new SolidBrush( value );
    }

    /// <summary>
    /// For each status key, finds the runs of equal codes in Statuses and makes one segment per
    /// run. Because g is Length-1, the last index never starts a run. For example, with Statuses
    /// [1,1,2,2,2] and Lines, key 1 gives k=0, j=2, which becomes j=1, or back to 2 when vuts[2]
    /// has utTimeOut. Key 2 gives k=2, j=4, and k becomes 1 when vuts[1] has utServerUpAndPackNdx.
    /// </summary>
    ChartSegment[] setXvalLabels(AbscissType enumXvalTypeFn, Array aX) {
        SegmentFactory factory;
        switch (enumXvalTypeFn) {
          case AbscissType.ntimetype:  factory = new SegmentFactory( (DateTime[])aX );   break;
          case AbscissType.simpletype: factory = new SegmentFactory( (double[])  aX );   break;
            // Any other abscissa kind yields no segments.
            default: return new ChartSegment[0];
        }
        var g = Statuses.Length - 1;
        List<ChartSegment> aXlabelsResult = new List<ChartSegment>();
        foreach (KeyValuePair<int, DevSwitchPrmStatusInfo> f in StatusesByKey) {
            for (var i = 0; i < g; i++) {
                if (Statuses[i] != f.Key) continue;
                var k = i;
                for (; i < g && Statuses[i] == f.Key; i++) {}
                var j = i;
                // For bars, a run 2..4 inside the array becomes 1..3: the start moves one index
                // back and an interior end moves one back.
                if (ChartKind == ChartType.VerticalBars) { if (k > 0) k--; if (j > 0 && j < g) j--; }
                else if (ChartKind == ChartType.Lines || ChartKind == ChartType.SteppedLines) {
                    if (j > 0 && j < g) { j--;
                        if(vuts[j+1].HasFlag(ValueUpdateType.utTimeOut)) ++j;
                    }
                    if (k > 0) { if (vuts[k - 1].HasFlag(ValueUpdateType.utServerUpAndPackNdx)) --k; }
                }
                aXlabelsResult.Add(factory.CreateSegment(k, j, f.Value));
            }
        }
        return aXlabelsResult.ToArray();
    }

    /// <summary>
    /// Maps start and end indices of one run to abscissa values. A start holding MinValue or 0
    /// takes the next value, and such an end takes the previous one: with dd=[0,2,4], index 0
    /// yields 2.
    /// </summary>
    private class SegmentFactory {
        readonly DateTime[] jj;
        readonly double[] dd;
        readonly AbscissType EnumXvalType;
        internal SegmentFactory(DateTime[] aArgument ) { jj = aArgument; EnumXvalType = AbscissType.ntimetype; }
        internal SegmentFactory(double[]   aArgument ) { dd = aArgument; EnumXvalType = AbscissType.simpletype; }

        internal ChartSegment CreateSegment(int w, int p, DevSwitchPrmStatusInfo u) {
            if (EnumXvalType == AbscissType.ntimetype)
                return new ChartSegment(
                    jj[w] != DateTime.MinValue ? jj[w] : jj[w + 1],
                    jj[p] != DateTime.MinValue ? jj[p] : jj[p - 1], u);
            
            if (EnumXvalType == AbscissType.simpletype)
                return new ChartSegment(
                        dd[w] != 0 ? dd[w] : dd[w + 1],
                        dd[p] != 0 ? dd[p] : dd[p - 1], u);
            
            // Both constructors set a handled kind, so this throw is reached only if EnumXvalType
            // holds some other value.
            throw new InvalidEnumArgumentException($"{Resources.FDevParamsGroupChartNDXInvalidEnumArgExcIpMess}{Enum.GetName(typeof(AbscissType), EnumXvalType)}{Resources.FDevParamsGroupChartNDXInvalidEnumArgExcIpMessDvideX2}");
        }
    }
}
