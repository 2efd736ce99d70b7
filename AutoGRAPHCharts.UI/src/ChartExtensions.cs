/*
 * Extension helpers for DevExpress XtraCharts: a static per-pane integer store, conversion of
 * diagram values to control coordinates, and lookups on series point collections sorted by
 * argument. The pane store is shared by every caller in the process and lasts until
 * ClearPaneValues is called. Point lookups use a binary search, so each SeriesPointCollection
 * passed in must be sorted ascending by the searched key. InterpolateValue and IsWithinScaleRange
 * take a point plus the collection it belongs to and use its position to look at neighbouring
 * points.
 */
using DevExpress.XtraCharts;
using System;
using System.Collections.Generic;

static class ChartExtensions
{
    /// <summary>
    /// Static and keyed by pane instance, so entries outlive the chart that owns them until
    /// ClearPaneValues empties the map.
    /// </summary>
    static Dictionary<XYDiagramPaneBase, int> paneValues = new Dictionary<XYDiagramPaneBase, int>();

    internal static void ClearPaneValues()
    {
        paneValues.Clear();
    }

    /// <summary>
    /// A pane that has never been set reads as 0, so callers cannot tell an unset pane from one set
    /// to 0.
    /// </summary>
    internal static int GetPaneValue( this XYDiagramPaneBase pane )
    {
        if ( !paneValues.ContainsKey( pane ) )
            return 0;

        return paneValues[pane];
    }

    /// <summary>
    /// Overwrites an existing entry, so a second call for the same pane replaces its value.
    /// </summary>
    internal static void SetPaneValue( this XYDiagramPaneBase pane , int value )
    {
        if ( paneValues.ContainsKey( pane ) )
        {
            paneValues[pane] = value;
            return;
        }

        paneValues.Add( pane , value );
    }

    internal static ControlCoordinates ConvertToControlCoordinates( this SwiftPlotDiagram diagram , DateTime argument , double value , Axis2D axisY , XYDiagramPaneBase pane )
    {
        SwiftPlotDiagramAxisX axisX = diagram.AxisX;
        // Only when both axes are null is the axis-free DiagramToPoint overload used. If either
        // axis is given, both are passed on with the pane, even if one of them is null.
        if ( axisX == null && axisY == null )
            return diagram.DiagramToPoint( argument , value );

        return diagram.DiagramToPoint( argument , value , axisX , axisY , pane );
    }

    internal static ControlCoordinates ConvertToControlCoordinates( this SwiftPlotDiagram diagram , DateTime argument , DateTime value , Axis2D axisY , XYDiagramPaneBase pane )
    {
        SwiftPlotDiagramAxisX axisX = diagram.AxisX;
        if ( axisX == null && axisY == null )
            return diagram.DiagramToPoint( argument , value );

        return diagram.DiagramToPoint( argument , value , axisX , axisY , pane );
    }

    internal static ControlCoordinates ConvertToControlCoordinates( this SwiftPlotDiagram diagram , double argument , double value , Axis2D axisY , XYDiagramPaneBase pane )
    {
        SwiftPlotDiagramAxisX axisX = diagram.AxisX;
        if ( axisX == null && axisY == null )
            return diagram.DiagramToPoint( argument , value );

        return diagram.DiagramToPoint( argument , value , axisX , axisY , pane );
    }

    internal static ControlCoordinates ConvertToControlCoordinates( this SwiftPlotDiagram diagram , double argument , DateTime value , Axis2D axisY , XYDiagramPaneBase pane )
    {
        SwiftPlotDiagramAxisX axisX = diagram.AxisX;
        if ( axisX == null && axisY == null )
            return diagram.DiagramToPoint( argument , value );

        return diagram.DiagramToPoint( argument , value , axisX , axisY , pane );
    }

    /// <summary>
    /// The argument must be a boxed DateTime or a boxed double. Anything else, such as a boxed int,
    /// throws InvalidCastException when unboxed.
    /// </summary>
    internal static ControlCoordinates ConvertToControlCoordinates( this SwiftPlotDiagram diagram , Object argument , double value , Axis2D axisY , XYDiagramPaneBase pane )
    {
        if ( argument is DateTime )
            return diagram.ConvertToControlCoordinates( (DateTime)argument , value , axisY , pane );

        return diagram.ConvertToControlCoordinates( (double)argument , value , axisY , pane );
    }

    internal static ControlCoordinates ConvertToControlCoordinates( this SwiftPlotDiagram diagram , Object argument , DateTime value , Axis2D axisY , XYDiagramPaneBase pane )
    {
        if ( argument is DateTime )
            return diagram.ConvertToControlCoordinates( (DateTime)argument , value , axisY , pane );

        return diagram.ConvertToControlCoordinates( (double)argument , value , axisY , pane );
    }

    /// <summary>
    /// A point that is not in the collection counts as in range. At index 0 the argument must be at
    /// or after the point's argument. At the last index it must not be past it. Otherwise the
    /// result depends on the preceding point not being empty. For example, with arguments 10, 20,
    /// 30 and the last point, an argument of 35 gives false, and 25 gives true if the point at 20
    /// is not empty.
    /// </summary>
    internal static bool IsWithinScaleRange( this SeriesPoint point , SeriesPointCollection points , ScaleType scaleType , DateTime dateTimeArgument , double numericalArgument )
    {
        if ( point == null || point.IsEmpty )
            return false;

        int index = points.IndexOf( point );

        if ( index <= 0 )
        {
            if ( index != 0 )
                return true;

            if ( scaleType == ScaleType.DateTime )
                return !( dateTimeArgument < point.DateTimeArgument );

            return !( numericalArgument < point.NumericalArgument );
        }

        if ( index == points.Count - 1 )
        {
            if ( scaleType == ScaleType.DateTime )
            {
                if ( dateTimeArgument > point.DateTimeArgument )
                    return false;
            }
            else if ( numericalArgument > point.NumericalArgument )
            {
                return false;
            }
        }

        // Reached for middle points, and for the last point when the argument is not beyond it.
        return !points[index - 1].IsEmpty;
    }

    internal static SeriesPoint FindPointAt( this SeriesPointCollection points , DiagramCoordinates coordinates )
    {
        if ( coordinates.ArgumentScaleType != ScaleType.DateTime )
            return points.FindPointByArgument( coordinates.NumericalArgument );

        return points.FindPointByArgument( coordinates.DateTimeArgument );
    }

    internal static SeriesPoint FindPointAt( this SeriesPointCollection points , ScaleType scaleType , DateTime dateTimeArgument , double numericalArgument )
    {
        if ( scaleType != ScaleType.DateTime )
            return points.FindPointByArgument( numericalArgument );

        return points.FindPointByArgument( dateTimeArgument );
    }

    /// <summary>
    /// If there is no exact match, the loop leaves low at the first point whose argument is
    /// greater. For arguments 10, 20, 30 and a search for 25, it returns the point at 30. For 40,
    /// low runs past the end, so the last point is returned. The result is the next point at or
    /// after the argument, clamped to the last point.
    /// </summary>
    private static SeriesPoint FindPointByArgument( this SeriesPointCollection points , DateTime argument )
    {
        if ( points.Count == 0 )
            return null;

        int low = 0;
        int high = points.Count - 1;

        while ( low <= high )
        {
            int middle = ( low + high ) >> 1;
            SeriesPoint point = points[middle];
            DateTime pointArgument = point.DateTimeArgument;

            if ( pointArgument < argument )
                low = middle + 1;
            else if ( pointArgument > argument )
                high = middle - 1;
            else
                return point;
        }

        if ( low < points.Count )
            return points[low];

        return points[high];
    }

    private static SeriesPoint FindPointByArgument( this SeriesPointCollection points , Double argument )
    {
        if ( points.Count == 0 )
            return null;

        int low = 0;
        int high = points.Count - 1;

        while ( low <= high )
        {
            int middle = ( low + high ) >> 1;
            SeriesPoint point = points[middle];
            Double pointArgument = point.NumericalArgument;

            if ( pointArgument < argument )
                low = middle + 1;
            else if ( pointArgument > argument )
                high = middle - 1;
            else
                return point;
        }

        if ( low < points.Count )
            return points[low];

        return points[high];
    }

    /// <summary>
    /// Same search as FindPointByArgument, but keyed on each point's first DateTime value rather
    /// than its argument. With no exact match it also returns the following point, or the last
    /// point when the date is past the end.
    /// </summary>
    internal static SeriesPoint FindNearestPointByDate( this SeriesPointCollection points , DateTime date )
    {
        if ( points.Count == 0 )
            return null;

        int low = 0;
        int high = points.Count - 1;

        while ( low <= high )
        {
            int middle = ( low + high ) >> 1;
            SeriesPoint point = points[middle];
            DateTime pointDate = point.DateTimeValues[0];

            if ( pointDate < date )
                low = middle + 1;
            else if ( pointDate > date )
                high = middle - 1;
            else
                return point;
        }

        if ( low < points.Count )
            return points[low];

        return points[high];
    }

    /// <summary>
    /// Gives the value at the argument on the straight line from the nearest earlier point with a
    /// different argument to this point. For example, previous (10, 100), point (20, 200) and
    /// argument 15 give span 10, offset 5, ratio 2, and 200 - 100/2 = 150.
    /// </summary>
    internal static Double InterpolateValue( this SeriesPoint point , SeriesPointCollection points , Double argument )
    {
        int index = points.IndexOf( point );
        Double value = point.Values[0];

        // The last point in the collection returns its own value without interpolating.
        if ( index == points.Count - 1 )
            return value;

        // Starts at the point itself and steps back past points that share its argument. The walk
        // stops at the first different argument or at index 0.
        int previousIndex = index;
        SeriesPoint previous = points[previousIndex];
        while ( previousIndex > 0 )
        {
            if ( previous.NumericalArgument != point.NumericalArgument )
                break;

            previous = points[previousIndex = previousIndex - 1];
        }

        if ( previous.Values[0] == point.Values[0] )
            return point.Values[0];

        Double argumentSpan = point.NumericalArgument - previous.NumericalArgument;
        // A zero span means no earlier point with a different argument was found, for example at
        // index 0, so the point's own value is used.
        if ( argumentSpan == 0.0 )
            return value;

        Double argumentOffset = point.NumericalArgument - argument;
        if ( argumentOffset == 0.0 )
            return value;

        Double ratio = argumentSpan / argumentOffset;
        Double previousValue = previous.Values[0];

        return value - ( value - previousValue ) / ratio;
    }
}
