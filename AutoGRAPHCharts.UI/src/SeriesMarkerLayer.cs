/*
 * Turns the points of one series within an argument range into horizontal marker bands. Each band
 * covers a run of consecutive points that share one status value. The constructor converts the
 * range ends into control pixels and fixes a row 8 pixels above and below the y of layout.Index.
 * It then builds a MarkerStyle for each status entry whose value is a DevSwitchPrmStatusInfo, and
 * finally groups the points into ChartBand objects. Draw paints the bands in two passes, and
 * HitTest checks the row bounds before binary-searching the bands by x.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using AGInterfaces;

using DevExpress.XtraCharts;

internal sealed class SeriesMarkerLayer
{
    private const int ID_LEVEL_RESERVATION = 0x11;
    private const int SAME_POINT_OFFSET_VERT = 8;
    private const int INVALID_INDEX = -1;

    /// <summary>
    /// Pixel x of the range ends at y value 0. pointToDiagramX clamps band starts into
    /// OriginX..MaxX.
    /// </summary>
    internal readonly int OriginX;
    internal readonly int MaxX;

    /// <summary>
    /// Pixel x of argTo at the row's value, less one. getNewPointX uses it as the right limit for
    /// band widths.
    /// </summary>
    private readonly int mEndX;
    /// <summary>
    /// Row bounds centerY-8 and centerY+8. HitTest ignores points outside them.
    /// </summary>
    private readonly int mhTop;
    private readonly int mhBottom;
    private readonly ChartBand[] mThePart;
    /// <summary>
    /// Maps a status key to its style. Points whose key is absent produce no band.
    /// </summary>
    private readonly Dictionary<int, MarkerStyle> mPrmStateMap;

    internal SeriesMarkerLayer(IAutoGRAPHShell shell, SwiftPlotDiagram diag, ValueType argFrom, ValueType argTo, ChartElementLayout layout,
                               Series series, Axis2D axisY, XYDiagramPaneBase pane)
    {
        int toCut;

        Point location = ChartExtensions.ConvertToControlCoordinates(diag, argFrom, 0.0, axisY, pane).Point;
        OriginX = location.X;

        // The layout index serves as the y value of this series' row.
        toCut = layout.Index;

        location = ChartExtensions.ConvertToControlCoordinates(diag, argTo, 0.0, axisY, pane).Point;
        MaxX = location.X;

        location = ChartExtensions.ConvertToControlCoordinates(diag, argTo, toCut, axisY, pane).Point;
        mEndX = location.X - 1;

        location = ChartExtensions.ConvertToControlCoordinates(diag, argFrom, toCut, axisY, pane).Point;
        int centerY = location.Y;
        mhTop = centerY - SeriesMarkerLayer.SAME_POINT_OFFSET_VERT;
        mhBottom = centerY + SeriesMarkerLayer.SAME_POINT_OFFSET_VERT;

        // Entries whose value is not a DevSwitchPrmStatusInfo get no style, so their points never
        // form bands.
        mPrmStateMap = layout.StatusesByKey
                             .Where(p => p.Value is AGInterfaces.UI.DevSwitchPrmStatusInfo)
                             .ToDictionary(p => p.Key,
                                           p => mCreateStyle(p, centerY, layout.UseGradient));

        mThePart = this.mGatherPointifiedParts(shell, diag, argFrom, argTo, series.Points, series.ActualArgumentScaleType, pane, axisY);
    }

    private static MarkerStyle mCreateStyle(KeyValuePair<int, DevSwitchPrmStatusInfo> p, int centerY, bool useGradient)
    {
        Color colour = Color.FromArgb(p.Value.color);
        // Alpha is averaged with 255, which makes the colour more opaque. For example, alpha 0
        // becomes 127 and alpha 100 becomes 177.
        return new MarkerStyle(Color.FromArgb((colour.A + 255) / 2, colour), centerY,
                               ((AGInterfaces.UI.DevSwitchPrmStatusInfo)p.Value).smallImages,
                               useGradient, p.Value.description);
    }

    private ChartBand[] mGatherPointifiedParts(IAutoGRAPHShell shell, SwiftPlotDiagram diag,
                                               ValueType from, ValueType to,
                                               SeriesPointCollection points, ScaleType scaleType,
                                               XYDiagramPaneBase pane, Axis2D axisY)
    {
        int fromCut, toCut;

        // DateTime scales pass the argument as a DateTime, and other scales pass it as a double
        // with DateTime.MinValue.
        SeriesPoint startPt = scaleType == ScaleType.DateTime
                              ? ChartExtensions.FindPointAt(points, scaleType, (DateTime)from, 0.0)
                              : ChartExtensions.FindPointAt(points, scaleType, DateTime.MinValue, (double)from);

        SeriesPoint endPt = scaleType == ScaleType.DateTime
                              ? ChartExtensions.FindPointAt(points, scaleType, (DateTime)to, 0.0)
                              : ChartExtensions.FindPointAt(points, scaleType, DateTime.MinValue, (double)to);

        int startIndex = points.IndexOf(startPt),
            endIndex = points.IndexOf(endPt);

        // Each end is widened by one point when its neighbour has the same value, so a run is not
        // cut at the range edge. Only one step is taken.
        if (startIndex > 0 && startPt.Values[0] == points[startIndex - 1].Values[0])
            --startIndex;

        if (endIndex < points.Count - 1 && endPt.Values[0] == points[endIndex + 1].Values[0])
            ++endIndex;

        var result = new List<ChartBand>();

        // With centerY 100: mhTop is 92, fromCut is 93 and toCut is 95.
        fromCut = mhTop + 1;
        toCut = fromCut + 2;

        SeriesPoint point, lastPt;
        double value;
        // Each outer pass consumes one maximal run of equal Values[0], and lastPt ends as the
        // run's last point. For values 3,3,5 this gives a band for status 3 over points 0–1 and a
        // band for status 5 over point 2.
        while (startIndex <= endIndex)
        {
            startPt = points[startIndex];
            value = startPt.Values[0];
            lastPt = startPt;
            // At the end of the range, point falls back to startPt and the inner loop does not
            // run.
            point = ++startIndex <= endIndex ? points[startIndex] : startPt;
            while (startIndex <= endIndex)
            {
                if (point.Values[0] != value)
                    break;
                lastPt = point;
                if (++startIndex > endIndex)
                    break;
                point = points[startIndex];
            }

            // The status value is truncated to int to serve as the style key.
            ChartBand result_item = scaleType == ScaleType.DateTime
                                    ? this.getPointifiedPointsPart(shell, diag, axisY, pane,
                                                                   startPt.DateTimeArgument, lastPt.DateTimeArgument, (int)value, fromCut, toCut, startPt.ToolTipHint)
                                    : this.getPointifiedPointsPart(shell, diag, axisY, pane,
                                                                   startPt.NumericalArgument, lastPt.NumericalArgument, (int)value, fromCut, toCut, startPt.ToolTipHint);

            if (result_item != null)
                result.Add(result_item);
        }

        return result.ToArray();
    }

    /// <summary>
    /// Builds the band for one run. It returns null when the id has no style, when x2 converts to
    /// int.MinValue, or when the clipped width is negative.
    /// </summary>
    private ChartBand getPointifiedPointsPart(IAutoGRAPHShell shell,
                                              SwiftPlotDiagram diag, Axis2D axisY, XYDiagramPaneBase pane,
                                              DateTime point1, DateTime point2, int id,
                                              int fromCut, int toCut, string toolTipHint)
    {
        if (!this.mPrmStateMap.ContainsKey(id))
            return null;

        int x1 = pointToDiagramX(diag, point1, id, axisY, pane);

        int x2 = ChartExtensions.ConvertToControlCoordinates(diag, point2, (double)id, axisY, pane).Point.X;
        if (x2 == int.MinValue)
            return null;

        int newPointX = getNewPointX(x1, x2);
        if (newPointX == -1)
            return null;

        return new ChartBand(shell, this.mPrmStateMap[id], toolTipHint,
                             x1, this.mhTop, fromCut, toCut,
                             point1, point2, newPointX);
    }

    /// <summary>
    /// Numeric-argument counterpart of the DateTime overload, with the same null cases.
    /// </summary>
    private ChartBand getPointifiedPointsPart(IAutoGRAPHShell shell,
                                              SwiftPlotDiagram diag, Axis2D axisY, XYDiagramPaneBase pane,
                                              double point1, double point2, int id,
                                              int fromCut, int toCut, string toolTipHint)
    {
        if (!this.mPrmStateMap.ContainsKey(id))
            return null;

        int x1 = pointToDiagramX(diag, point1, id, axisY, pane);

        int x2 = ChartExtensions.ConvertToControlCoordinates(diag, point2, (double)id, axisY, pane).Point.X;
        if (x2 == int.MinValue)
            return null;

        int newPointX = getNewPointX(x1, x2);
        if (newPointX == -1)
            return null;

        return new ChartBand(shell, this.mPrmStateMap[id], toolTipHint,
                             x1, this.mhTop, fromCut, toCut,
                             point1, point2, newPointX);
    }

    /// <summary>
    /// Example: with OriginX 40 and MaxX 600, a converted x of 20 becomes 40 and 650 becomes 600.
    /// </summary>
    private int pointToDiagramX(SwiftPlotDiagram diag, object arg, double val, Axis2D axisY,
                                XYDiagramPaneBase pane)
    {
        Point location = ChartExtensions.ConvertToControlCoordinates(diag, arg, val, axisY, pane).Point;
        int x = location.X;

        if (x < this.OriginX)
            x = this.OriginX;

        if (x > this.MaxX)
            x = this.MaxX;

        return x;
    }

    /// <summary>
    /// The width is min(x2, mEndX) minus x1, and zero is raised to 1. With x1 = 100, x2 = 700 and
    /// mEndX = 599 it gives 499. With x1 = x2 = 100 it gives 1.
    /// </summary>
    private int getNewPointX(int x1, int x2)
    {
        int right = x2 > this.mEndX ? this.mEndX : x2;

        int dx = right - x1;
        if (dx < 0)
            return -1;

        if (dx == 0)
            dx = 1;

        return dx;
    }

    /// <summary>
    /// True when at least one band was built.
    /// </summary>
    internal bool HasMarkers()
    {
        return this.mThePart.Any();
    }

    /// <summary>
    /// The first pass skips bands captioned with either of two resource strings. The second pass
    /// runs afterwards and paints bands captioned with either of two other strings.
    /// </summary>
    internal void Draw(Graphics g, Font fnt, bool isTransparent, bool showToolTipHint)
    {
        foreach (var p in this.mThePart.Where(o => !o.Caption.Equals(ResourceLookup.GetString(7047)) &&
                                                   !o.Caption.Equals(ResourceLookup.GetString(7167))))
            p.Draw(g, fnt, isTransparent, showToolTipHint);
        foreach (var p in this.mThePart.Where(o => o.Caption.Equals(ResourceLookup.GetString(7162)) ||
                                                   o.Caption.Equals(ResourceLookup.GetString(7154))))
            p.Draw(g, fnt, isTransparent, showToolTipHint);
    }

    /// <summary>
    /// Points above mhTop or below mhBottom miss every band.
    /// </summary>
    internal ChartBand HitTest(Point point)
    {
        if (point.Y < this.mhTop || point.Y > this.mhBottom)
            return null;

        return this.getPart(point.X);
    }

    /// <summary>
    /// Binary search over mThePart, which must be ordered left to right. It moves right when
    /// IsPastRight(x) holds and left when IsPastLeft(x) holds. It returns the band for which
    /// neither holds, or null if there is none.
    /// </summary>
    private ChartBand getPart(int x)
    {
        int low = 0,
            high = this.mThePart.Length - 1;

        while (low <= high)
        {
            int mid = (low + high) >> 1;
            ChartBand part = this.mThePart[mid];

            if (part.IsPastRight(x))
                low = mid + 1;
            else if (part.IsPastLeft(x))
                high = mid - 1;
            else
                return part;
        }

        return null;
    }
}
