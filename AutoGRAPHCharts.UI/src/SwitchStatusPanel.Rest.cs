using System;
using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraCharts;

internal sealed partial class SwitchStatusPanel
{
    /// <summary>
    /// Makes one cell per segment that can be placed, clipped to the visible part of the argument
    /// axis, in the band that starts bandTop pixels below the top of the pane. A cell cut at the
    /// left edge is told so, so its label keeps clear of the hidden border.
    /// </summary>
    private static SwitchStatusCell[] CreateCells(
      ChartSegment[] phasesInfos,
      Func<DateTime, ControlCoordinates> convertTimestampToScreenSpace,
      Func<double, ControlCoordinates> convertArgumentDataUnitToScreenSpace,
      Point pointMinimum,
      Point pointMaximum,
      object argumentMinimum,
      object argumentMaximum,
      int bandTop,
      bool useGradient)
    {
        // The maximum point maps the top of the value axis, so its Y is the top of the pane.
        int phaseRectangleTop = Math.Min(pointMinimum.Y, pointMaximum.Y) + bandTop + SwitchStatusPanel.boundingMargin;
        var cells = new List<SwitchStatusCell>();
        foreach (ChartSegment phase in phasesInfos)
        {
            int left, right;
            if (!tryFindPoints(phase, convertTimestampToScreenSpace, convertArgumentDataUnitToScreenSpace,
                    pointMinimum, pointMaximum, argumentMinimum, argumentMaximum, out left, out right))
                continue;
            int hiddenBorder = 0;
            if (left < pointMinimum.X)
            {
                left = pointMinimum.X;
                hiddenBorder = SwitchStatusPanel.boundingMargin;
            }
            if (right > pointMaximum.X)
                right = pointMaximum.X;
            if (right < left)
                continue;
            cells.Add(new SwitchStatusCell(left, right, phaseRectangleTop, hiddenBorder,
                phaseRectangleTop + SwitchStatusPanel.boundingMargin, phaseRectangleTop + SwitchStatusPanel.boundingMargin,
                phase.StatusInfo, useGradient));
        }
        return cells.ToArray();
    }
}
