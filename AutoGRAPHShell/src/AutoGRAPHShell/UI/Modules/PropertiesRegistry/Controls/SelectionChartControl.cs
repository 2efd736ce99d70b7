/*
 * Lets the user drag with the right mouse button across a DevExpress XY chart to pick a date
 * interval on the X axis, then shades the plot outside that interval and draws dashed lines at its
 * ends. Mouse down fixes an anchor date, clamped to the axis whole range, and creates two
 * ConstantLine objects that hold the interval ends; mouse move orders the anchor and cursor dates
 * into start and end; mouse up, or a move without the button, ends the drag and raises
 * SelectionChanged. The paint handler reads both values on each repaint. A change of the axis
 * whole range resets zoom and clears the selection.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.XtraCharts;
using DashStyle = System.Drawing.Drawing2D.DashStyle;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls
{
  public class SelectionChartControl: ChartControl
  {
    /// <summary>
    /// IsSelectionButton tests this as a bit mask, so a press with other buttons also held still
    /// counts.
    /// </summary>
    private const MouseButtons SelectionButton = MouseButtons.Right;

    private readonly SolidBrush shadingBrush;
    private readonly Pen boundaryPen;

    /// <summary>
    /// Both lines are null together when there is no selection and set together on mouse down;
    /// startLine always holds the earlier date.
    /// </summary>
    private ConstantLine startLine;
    private ConstantLine endLine;

    /// <summary>
    /// The date where the drag began; it stays fixed while the other end follows the cursor.
    /// </summary>
    private DateTime anchorDate;
    private bool isSelecting;

    private EventHandler selectionChanged;
    #region Events

    public event EventHandler SelectionChanged
    {
      add
      {
        // Takes a snapshot, combines it with the new handler and publishes the result only if the
        // field still holds the snapshot; otherwise it retries with the newer value, so a
        // concurrent add or remove is not lost.
        EventHandler oldHandler;
        EventHandler newHandler;

        var current = selectionChanged;

        do
        {
          oldHandler = current;
          newHandler = (EventHandler)Delegate.Combine(oldHandler, value);
          current = Interlocked.CompareExchange(ref selectionChanged, newHandler, oldHandler);
        }
        while (!ReferenceEquals(current, oldHandler));
      }

      remove
      {
        EventHandler oldHandler;
        EventHandler newHandler;

        var current = selectionChanged;

        do
        {
          oldHandler = current;
          newHandler = (EventHandler)Delegate.Remove(oldHandler, value);
          current = Interlocked.CompareExchange(ref selectionChanged, newHandler, oldHandler);
        }
        while (!ReferenceEquals(current, oldHandler));
      }
    }

    #endregion

    public object SelectionStart
    {
      get { return startLine == null ? null : startLine.AxisValue; }
    }

    public object SelectionEnd
    {
      get { return endLine == null ? null : endLine.AxisValue; }
    }

    private bool HasSelection
    {
      get { return startLine != null || endLine != null; }
    }

    public bool AllowEmptySelection { get; set; }

    public bool IntervalSelected
    {
      get { return SelectionStart != null && SelectionEnd != null; }
    }

    /// <summary>
    /// SelectionStart must not be null here; IsPointIntoSelection checks IntervalSelected before
    /// reading this.
    /// </summary>
    public bool IsSelectionEmpty
    {
      get { return SelectionStart.Equals(SelectionEnd); }
    }

    public SelectionChartControl()
    {
      shadingBrush = new SolidBrush(Color.Gray);
      boundaryPen = new Pen(Color.Black, 2.0f) { DashStyle = DashStyle.Dash };

      if (!DesignMode)
      {
        EndLoading += OnChartEndLoading;
        MouseDown += OnChartMouseDown;
        MouseUp += OnChartMouseUp;
        MouseMove += OnChartMouseMove;
        CustomPaint += OnChartCustomPaint;
        AxisWholeRangeChanged += OnAxisWholeRangeChanged;
      }
    }

    private void OnChartEndLoading(object sender, EventArgs args)
    {
      var skin = CommonSkins.GetSkin(LookAndFeel);

      // The shading alpha of 70 out of 255 keeps the series visible beneath the shaded area.
      boundaryPen.Color = Color.FromArgb(255, skin.Colors[CommonColors.ControlText]);
      shadingBrush.Color = Color.FromArgb(70, skin.Colors[CommonColors.DisabledText]);
    }

    private void OnChartMouseDown(object sender, MouseEventArgs args)
    {
      var diagram = Diagram;

      if (diagram == null)
        return;

      var xyDiagram = Diagram as XYDiagram;

      if (xyDiagram == null)
        return;

      var chartDiagram = (XYDiagram)Diagram;

      if (!IsSelectionButton(args.Button))
        return;

      // Clearing raises SelectionChanged once before the new drag begins.
      if (HasSelection)
        ClearXSelection();

      var coordinates = chartDiagram.PointToDiagram(args.Location);

      // A press left of the plot maps to a date before the whole range and is moved up to the
      // range minimum.
      anchorDate = ClampToRange(coordinates.DateTimeArgument, chartDiagram.AxisX.WholeRange);
      isSelecting = true;

      startLine = new ConstantLine(String.Empty) { AxisValue = anchorDate };
      endLine = new ConstantLine(String.Empty) { AxisValue = anchorDate };

      Refresh();
    }

    private void OnChartMouseMove(object sender, MouseEventArgs args)
    {
      var diagram = Diagram;

      if (diagram == null)
        return;

      var xyDiagram = Diagram as XYDiagram;

      if (xyDiagram == null)
        return;

      var chartDiagram = (XYDiagram)Diagram;

      if (!isSelecting)
        return;

      // If the button was released where no mouse up reached this control, the next move without
      // it ends the drag.
      if (!IsSelectionButton(args.Button))
      {
        FinishSelection();
        return;
      }

      var currentDate = ClampToRange(chartDiagram.PointToDiagram(args.Location).DateTimeArgument, chartDiagram.AxisX.WholeRange);

      // With the anchor at 10:00 and the cursor dragged back to 08:00, start becomes 08:00 and end
      // 10:00.
      if (currentDate >= anchorDate)
      {
        startLine.AxisValue = anchorDate;
        endLine.AxisValue = currentDate;
      }
      else
      {
        startLine.AxisValue = currentDate;
        endLine.AxisValue = anchorDate;
      }

      Refresh();
    }

    private void OnChartMouseUp(object sender, MouseEventArgs args)
    {
      var diagram = Diagram;

      if (diagram == null)
        return;

      var xyDiagram = Diagram as XYDiagram;

      if (xyDiagram == null)
        return;

      var selecting = isSelecting;

      if (!selecting || !IsSelectionButton(args.Button))
        return;

      // A click without a drag leaves start equal to end; unless AllowEmptySelection is set it is
      // cleared, and listeners are notified once, through ClearXSelection or FinishSelection.
      if (!AllowEmptySelection && SelectionStart != null && SelectionStart.Equals(SelectionEnd))
        ClearXSelection();
      else
        FinishSelection();
    }

    private void OnChartCustomPaint(object sender, CustomPaintEventArgs args)
    {
      var diagram = Diagram;

      if (diagram == null)
        return;

      var xyDiagram = Diagram as XYDiagram;

      if (xyDiagram == null)
        return;

      var chartDiagram = (XYDiagram)Diagram;

      if (!HasSelection)
        return;

      // The visible X bounds are taken from the visual range, so zooming changes which part of the
      // selection is drawn.
      var visibleMin = (DateTime)chartDiagram.AxisX.GetScaleValueFromInternal(chartDiagram.AxisX.VisualRange.MinValueInternal);
      var visibleMax = (DateTime)chartDiagram.AxisX.GetScaleValueFromInternal(chartDiagram.AxisX.VisualRange.MaxValueInternal);

      var bottomValue = chartDiagram.AxisY.VisualRange.MinValueInternal;
      var topValue = chartDiagram.AxisY.VisualRange.MaxValueInternal;

      var topLeft = chartDiagram.DiagramToPoint(visibleMin, topValue).Point;

      // The one-pixel inset keeps the shading and lines inside the plot border.
      topLeft.X += 1;
      topLeft.Y += 1;

      var bottomRight = chartDiagram.DiagramToPoint(visibleMax, bottomValue).Point;

      bottomRight.X -= 1;
      bottomRight.Y -= 1;

      var start = (DateTime)startLine.AxisValue;
      var end = (DateTime)endLine.AxisValue;

      if (start >= visibleMin)
      {
        // A start beyond the visible maximum shades the whole plot width up to bottomRight.
        var startPoint = start > visibleMax ? bottomRight : chartDiagram.DiagramToPoint(start, bottomValue).Point;

        // When start equals end only a boundary line is drawn, with no shading.
        if (start != end)
          args.Graphics.FillRectangle(shadingBrush, topLeft.X, topLeft.Y, startPoint.X - topLeft.X, startPoint.Y - topLeft.Y);

        if (start <= visibleMax)
          args.Graphics.DrawLine(boundaryPen, startPoint.X, topLeft.Y, startPoint.X, startPoint.Y);
      }

      // An end beyond the visible maximum leaves nothing on the right to shade or mark.
      if (end > visibleMax)
        return;

      // An end before the visible minimum starts the right-hand shading at topLeft, covering the
      // whole plot.
      var endPoint = end < visibleMin ? topLeft : chartDiagram.DiagramToPoint(end, topValue).Point;

      if (start != end)
        args.Graphics.FillRectangle(shadingBrush, endPoint.X, endPoint.Y, bottomRight.X - endPoint.X, bottomRight.Y - endPoint.Y);

      if (end >= visibleMin)
        args.Graphics.DrawLine(boundaryPen, endPoint.X, topLeft.Y, endPoint.X, bottomRight.Y);
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing)
      {
        shadingBrush.Dispose();
        boundaryPen.Dispose();
      }
      base.Dispose(disposing);
    }

    private void FinishSelection()
    {
      isSelecting = false;

      OnSelectionChanged();
    }

    /// <summary>
    /// Also ends any drag in progress and raises SelectionChanged, so it can be called from outside
    /// to reset the control.
    /// </summary>
    public void ClearXSelection()
    {
      startLine = endLine = null;

      FinishSelection();
    }

    protected virtual void OnSelectionChanged()
    {
      var handler = selectionChanged;

      if (handler == null)
        return;

      handler(this, EventArgs.Empty);
    }

    /// <summary>
    /// The bounds are inclusive, and the point is mapped to a date through the diagram, so a point
    /// on a boundary line counts as inside.
    /// </summary>
    public bool IsPointIntoSelection(Point point)
    {
      if (!IntervalSelected)
        return false;

      if (IsSelectionEmpty)
        return false;

      var start = (DateTime)SelectionStart;
      var end = (DateTime)SelectionEnd;

      var coordinates = ((XYDiagram)Diagram).PointToDiagram(point);

      if (start <= coordinates.DateTimeArgument && coordinates.DateTimeArgument <= end)
        return true;

      return false;
    }

    /// <summary>
    /// The range bounds are cast to DateTime, so the X axis must use a date-time scale.
    /// </summary>
    private static DateTime ClampToRange(DateTime value, Range range)
    {
      if (value < (DateTime)range.MinValue)
        value = (DateTime)range.MinValue;
      else if (value > (DateTime)range.MaxValue)
        value = (DateTime)range.MaxValue;

      return value;
    }

    private static bool IsSelectionButton(MouseButtons button)
    {
      return ((button & SelectionButton) == SelectionButton);
    }

    /// <summary>
    /// The new whole range may no longer contain the selected dates, so both zoom and the selection
    /// are reset.
    /// </summary>
    private void OnAxisWholeRangeChanged(object sender, AxisRangeChangedEventArgs args)
    {
      ((XYDiagram)Diagram).ResetZoom(null);

      ClearXSelection();
    }
  }
}
