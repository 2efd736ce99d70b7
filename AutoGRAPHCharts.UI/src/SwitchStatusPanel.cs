/*
 * Lays out a strip of switch-state cells on a chart pane and passes drawing and hit-testing on to
 * them. The constructor converts the x-axis visual range limits to control coordinates and claims
 * a strip of the pane by reading and then advancing a per-pane offset. It then builds the cells
 * through CreateCells, handing it converters that map a timestamp or a numeric argument to control
 * coordinates. tryFindPoints turns one segment's start and end into the pixel X positions of its
 * left and right edges, choosing the converter by the segment's kind. Draw and FindCellAt walk the
 * cell array in order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using AGInterfaces;
using DevExpress.XtraCharts;

/// <summary>
/// Panel on a chart pane that represents switch states as a sequence of cells.
/// </summary>
internal sealed partial class SwitchStatusPanel
{
    /// <summary>
    /// Cells drawn on the panel.
    /// </summary>
    private readonly SwitchStatusCell[] _phaseTimelines;

    /// <summary>
    /// Height of the space the panel reserves on a pane.
    /// </summary>
    private const int labelReferenceHeight = 16;

    /// <summary>
    /// A gap between the edge of the pane and bounding rectangle.
    /// </summary>
    private const int boundingMargin = 1;

    internal SwitchStatusPanel(
      SwiftPlotDiagram diagram,
      XYDiagramPaneBase pane,
      Axis2D argument,
      ChartSegment[] phasesInfos,
      bool desaturate
    )
    {
        // Both local converters pair the given x value with this minimum of the passed axis's
        // visual range, and only the X of each result is used later.
        double minimumPlotArgument = (double)((Range)argument.VisualRange).MinValue;

        ControlCoordinates tryWindowPointOfTimestamp(DateTime timestamp)
        {
            return ChartExtensions.ConvertToControlCoordinates(
              diagram,
              timestamp,
              minimumPlotArgument,
              argument, pane
            );
        }

        ControlCoordinates tryWindowPointOfArgument(double argumentDataPoint)
        {
            return ChartExtensions.ConvertToControlCoordinates(
              diagram,
              argumentDataPoint,
              minimumPlotArgument,
              argument, pane
            );
        }

        var argumentLowerLimit = ((Range)diagram.AxisX.VisualRange).MinValue;
        var argumentUpperLimit = ((Range)diagram.AxisX.VisualRange).MaxValue;

        var pointMinimum = ChartExtensions.ConvertToControlCoordinates(
          diagram,
          argumentLowerLimit,
          minimumPlotArgument,
          argument,
          pane
        ).Point;

        var pointMaximum = ChartExtensions.ConvertToControlCoordinates(
          diagram,
          argumentUpperLimit,
          (double)((Range)argument.VisualRange).MaxValue,
          argument, pane
        ).Point;

        // The value read here becomes the top of this panel's cells. It is then raised by 16 + 2 *
        // 1 = 18 pixels, so a panel built later on the same pane starts below this one. Reading
        // before writing keeps this panel at the old offset.
        int timelineStartingPoint = ChartExtensions.GetPaneValue(pane);
        ChartExtensions.SetPaneValue(
          pane,
          timelineStartingPoint + SwitchStatusPanel.labelReferenceHeight + SwitchStatusPanel.boundingMargin * 2
        );

        this._phaseTimelines = CreateCells(
          phasesInfos,
          tryWindowPointOfTimestamp,
          tryWindowPointOfArgument,
          pointMinimum,
          pointMaximum,
          argumentLowerLimit,
          argumentUpperLimit,
          timelineStartingPoint,
          desaturate
        );
    }

    /// <summary>
    /// Returns false, with both edges set to 0, when either conversion yields null or when the
    /// segment lies wholly to one side of the visible range. Otherwise the out values are pixel X
    /// positions.
    /// </summary>
    private static bool tryFindPoints(
      ChartSegment phase,
      Func<DateTime, ControlCoordinates> convertTimestampToScreenSpace,
      Func<double, ControlCoordinates> convertArgumentDataUnitToScreenSpace,
      Point pointMinimum,
      Point pointMaximum,
      object argumentMinimum,
      object argumentMaximum,
      out int phaseRectangleLeft,
      out int phaseRectangleRight)
    {
        ControlCoordinates coordinates1;
        ControlCoordinates coordinates2;

        if (phase.Kind == AbscissType.DateTime)
        {
            coordinates1 = convertTimestampToScreenSpace(phase.StartTime);
            coordinates2 = convertTimestampToScreenSpace(phase.EndTime);
        }
        else
        {
            coordinates1 = convertArgumentDataUnitToScreenSpace(phase.StartValue);
            coordinates2 = convertArgumentDataUnitToScreenSpace(phase.EndValue);
        }
        if (coordinates1 == null || coordinates2 == null)
        {
            phaseRectangleLeft = phaseRectangleRight = 0;
            return false;
        }
        if (coordinates1.Visibility != ControlCoordinatesVisibility.Visible &&
          coordinates2.Visibility != ControlCoordinatesVisibility.Visible)
        {
            // Both ends are hidden here. For example, with pointMinimum.X = 50 and pointMaximum.X
            // = 400, a start at 10 and an end at 30 fails because 30 <= 400. A start at 10 and an
            // end at 500 spans the whole view, so the edges are clamped to the axis limits below.
            if (coordinates1.Point.X >= pointMinimum.X || coordinates2.Point.X <= pointMaximum.X)
            {
                phaseRectangleLeft = phaseRectangleRight = 0;
                return false;
            }
            // The limits are unboxed to the type that matches the segment's kind; a boxed value of
            // another type throws InvalidCastException.
            if (phase.Kind == AbscissType.DateTime)
            {
                coordinates1 = convertTimestampToScreenSpace((DateTime)argumentMinimum);
                coordinates2 = convertTimestampToScreenSpace((DateTime)argumentMaximum);
            }
            else
            {
                coordinates1 = convertArgumentDataUnitToScreenSpace((double)argumentMinimum);
                coordinates2 = convertArgumentDataUnitToScreenSpace((double)argumentMaximum);
            }
        }
        // When only one end is visible, the other keeps its raw converted X, which may lie beyond
        // the pane edge.
        phaseRectangleLeft = coordinates1.Point.X;
        phaseRectangleRight = coordinates2.Point.X;
        return true;
    }

    /// <summary>
    /// Draws every cell of the panel.
    /// </summary>
    /// <param name="graphics">A drawer.</param>
    /// <param name="font">A label font.</param>
    internal void Draw(
      Graphics graphics,
      Font font,
      bool _centeringMode,
      bool dynamicWidth
    )
    {
        for (int phaseTimelineIndex = 0; phaseTimelineIndex < this._phaseTimelines.Length; phaseTimelineIndex++)
        {
            // Cells draw in array order, so where two cells overlap, the later one paints over the
            // earlier one.
            this._phaseTimelines[phaseTimelineIndex].Draw(graphics, font, _centeringMode, dynamicWidth);
        }
    }

    /// <summary>
    /// Finds the element located under the specified point.
    /// </summary>
    /// <param name="point">The point which is chosen by a user.</param>
    /// <returns></returns>
    internal SwitchStatusCell FindCellAt(Point point) =>
      ((IEnumerable<SwitchStatusCell>)this._phaseTimelines)
      .FirstOrDefault<SwitchStatusCell>(pt => pt.ContainsPoint(point));
}
