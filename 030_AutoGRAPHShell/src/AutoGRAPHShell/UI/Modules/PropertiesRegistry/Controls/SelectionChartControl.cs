/*
 * A DevExpress chart control that lets the user drag with the right mouse button to pick a
 * DateTime interval on the X axis, greying the plot outside it and drawing dashed edges at its
 * ends. Mouse down fixes an anchor, clamped to the axis whole range, and creates two constant
 * lines that only hold the start and end values. Mouse move re-orders them around the anchor.
 * Mouse up or a released button ends the drag and raises SelectionChanged. The custom paint
 * handler reads the two lines on every repaint, and a change of the whole X range resets zoom and
 * clears the selection.
 */
namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls
{
    using DevExpress.Skins;
    using DevExpress.XtraCharts;
    using System;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    public class SelectionChartControl : ChartControl
    {
        private bool allowEmptySelection;
        private bool isSelecting;
        private ConstantLine selectionStartLine;
        private ConstantLine selectionEndLine;
        private DateTime selectionAnchor;
        private readonly SolidBrush shadeBrush;
        private readonly Pen borderPen;
        private const MouseButtons SelectionButton = MouseButtons.Right;

        public event EventHandler SelectionChanged;

        public SelectionChartControl()
        {
            this.shadeBrush = new SolidBrush(Color.Gray);
            this.borderPen = new Pen(Color.Black, 2f) { DashStyle = DashStyle.Dash };
            // Handlers are attached only outside the designer, so at design time the control
            // behaves as a plain chart with no selection handling.
            if (!base.DesignMode)
            {
                base.EndLoading += new EventHandler(this.OnChartEndLoading);
                this.MouseDown += new MouseEventHandler(this.OnChartMouseDown);
                this.MouseUp += new MouseEventHandler(this.OnChartMouseUp);
                this.MouseMove += new MouseEventHandler(this.OnChartMouseMove);
                base.CustomPaint += new CustomPaintEventHandler(this.OnChartCustomPaint);
                base.AxisWholeRangeChanged += new EventHandler<AxisRangeChangedEventArgs>(this.OnAxisWholeRangeChanged);
            }
        }

        private void OnChartEndLoading(object sender, EventArgs e)
        {
            Skin skin = CommonSkins.GetSkin(base.LookAndFeel);
            // Skin colours are read once loading ends: the shade uses the disabled-text colour at
            // alpha 70 of 255, and the border uses the control-text colour fully opaque.
            this.shadeBrush.Color = Color.FromArgb(70, skin.Colors[CommonColors.DisabledText]);
            this.borderPen.Color = Color.FromArgb(0xff, skin.Colors[CommonColors.ControlText]);
        }

        private void OnChartMouseDown(object sender, MouseEventArgs e)
        {
            Diagram diagram = base.Diagram;
            if (diagram == null)
            {
                return;
            }
            // The cast assumes an XYDiagram; any other diagram type throws InvalidCastException
            // here and in the other handlers.
            XYDiagram diagram3 = (XYDiagram)base.Diagram;
            if (IsSelectionButton(e.Button))
            {
                if (this.HasSelection)
                {
                    // Starting a new drag first discards the old interval, which raises
                    // SelectionChanged with both ends null.
                    this.ClearXSelection();
                }
                DiagramCoordinates coordinates = diagram3.PointToDiagram(e.Location);
                this.isSelecting = true;
                // The anchor and both lines start at the same clamped value, so the selection has
                // zero width until the mouse moves. A press left of the plot maps to an argument
                // below the range minimum, so the anchor becomes that minimum.
                this.selectionStartLine = new ConstantLine(string.Empty) { AxisValue = this.selectionAnchor = ClampToRange(coordinates.DateTimeArgument, (Range)diagram3.AxisX.WholeRange) };
                this.selectionEndLine = new ConstantLine(string.Empty) { AxisValue = this.selectionAnchor };
                this.Refresh();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.shadeBrush.Dispose();
                this.borderPen.Dispose();
            }
            base.Dispose(disposing);
        }

        private void EndSelection()
        {
            // SelectionChanged is raised whether the drag finished normally or the selection was
            // cleared.
            this.isSelecting = false;
            this.OnSelectionChanged();
        }

        public void ClearXSelection()
        {
            this.selectionStartLine = this.selectionEndLine = null;
            this.EndSelection();
        }

        protected virtual void OnSelectionChanged()
        {
            EventHandler selectionChanged = this.SelectionChanged;
            if (selectionChanged != null)
            {
                selectionChanged(this, EventArgs.Empty);
            }
        }

        public bool IsPointIntoSelection(Point point)
        {
            // The test is inclusive at both ends and needs both ends set and different. The casts
            // assume the axis holds DateTime values.
            if (this.IntervalSelected && !this.IsSelectionEmpty)
            {
                DateTime time = (DateTime)this.SelectionStart;
                DateTime time2 = (DateTime)this.SelectionEnd;
                DateTime dateTimeArgument = ((XYDiagram)base.Diagram).PointToDiagram(point).DateTimeArgument;
                if ((time <= dateTimeArgument) && (dateTimeArgument <= time2))
                {
                    return true;
                }
            }
            return false;
        }

        private void OnChartMouseUp(object sender, MouseEventArgs e)
        {
            Diagram diagram = base.Diagram;
            if (((diagram != null) && this.isSelecting) && IsSelectionButton(e.Button))
            {
                // When empty selections are not allowed, a click without dragging leaves start
                // equal to end, so the zero-width interval is dropped instead of kept. Equals on
                // the boxed DateTime values compares by value.
                if (!this.AllowEmptySelection && (this.SelectionStart != null) && this.SelectionStart.Equals(this.SelectionEnd))
                {
                    this.ClearXSelection();
                }
                else
                {
                    this.EndSelection();
                }
            }
        }

        private void OnChartMouseMove(object sender, MouseEventArgs e)
        {
            Diagram diagram = base.Diagram;
            if ((diagram != null) && this.isSelecting)
            {
                // If the right button is no longer held, for example when it was released outside
                // the control and MouseUp never arrived, the drag ends at its last extent without
                // the empty-selection check.
                if (!IsSelectionButton(e.Button))
                {
                    this.EndSelection();
                    return;
                }
                XYDiagram diagram2 = (XYDiagram)base.Diagram;
                DateTime time = ClampToRange(diagram2.PointToDiagram(e.Location).DateTimeArgument, (Range)diagram2.AxisX.WholeRange);
                // The anchor never moves; the pointer replaces whichever end lies on its side.
                // With the anchor at hour 10, a pointer at hour 8 gives 8 to 10, and a pointer at
                // hour 12 gives 10 to 12.
                if (time <= this.selectionAnchor)
                {
                    this.selectionStartLine.AxisValue = time;
                    this.selectionEndLine.AxisValue = this.selectionAnchor;
                }
                else if (time > this.selectionAnchor)
                {
                    this.selectionStartLine.AxisValue = this.selectionAnchor;
                    this.selectionEndLine.AxisValue = time;
                }
                this.Refresh();
            }
        }

        private void OnChartCustomPaint(object sender, CustomPaintEventArgs e)
        {
            Diagram diagram = base.Diagram;
            if (diagram == null)
            {
                return;
            }
            XYDiagram diagram3 = (XYDiagram)base.Diagram;
            // The plot shades the regions outside the selection. One region runs from the visible
            // minimum to the start, and the other from the end to the visible maximum, each inset
            // by one pixel from the plot corners.
            if (this.HasSelection)
            {
                DateTime time = (DateTime)diagram3.AxisX.GetScaleValueFromInternal(diagram3.AxisX.VisualRange.MinValueInternal);
                DateTime time2 = (DateTime)diagram3.AxisX.GetScaleValueFromInternal(diagram3.AxisX.VisualRange.MaxValueInternal);
                double minValueInternal = diagram3.AxisY.VisualRange.MinValueInternal;
                double maxValueInternal = diagram3.AxisY.VisualRange.MaxValueInternal;
                Point location = diagram3.DiagramToPoint(time, maxValueInternal).Point;
                location.X += 1;
                location.Y += 1;
                Point point2 = diagram3.DiagramToPoint(time2, minValueInternal).Point;
                point2.X -= 1;
                point2.Y -= 1;
                DateTime time3 = (DateTime)this.selectionStartLine.AxisValue;
                DateTime time4 = (DateTime)this.selectionEndLine.AxisValue;
                // The left region is drawn only when the start is not left of the visible area. A
                // start beyond the visible maximum extends the shade to the right plot edge, and
                // in that case no border line is drawn.
                if (time3 >= time)
                {
                    Point point3 = (time3 > time2) ? point2 : diagram3.DiagramToPoint(time3, minValueInternal).Point;
                    // A zero-width selection draws only the border lines, with no shading.
                    if (time3 != time4)
                    {
                        e.Graphics.FillRectangle(this.shadeBrush, location.X, location.Y, point3.X - location.X, point3.Y - location.Y);
                    }
                    if (time3 <= time2)
                    {
                        e.Graphics.DrawLine(this.borderPen, point3.X, location.Y, point3.X, point3.Y);
                    }
                }
                // This mirrors the left side. An end before the visible minimum shades from the
                // left plot edge and draws no border line.
                if (time4 <= time2)
                {
                    Point point = (time4 < time) ? location : diagram3.DiagramToPoint(time4, maxValueInternal).Point;
                    if (time3 != time4)
                    {
                        e.Graphics.FillRectangle(this.shadeBrush, point.X, point.Y, point2.X - point.X, point2.Y - point.Y);
                    }
                    if (time4 >= time)
                    {
                        e.Graphics.DrawLine(this.borderPen, point.X, location.Y, point.X, point2.Y);
                    }
                }
            }
        }

        /// <summary>
        /// The value is clamped into the range bounds, which are cast to DateTime.
        /// </summary>
        private static DateTime ClampToRange(DateTime value, Range range)
        {
            if (value < (DateTime)range.MinValue)
            {
                value = (DateTime)range.MinValue;
                return value;
            }
            if (value > (DateTime)range.MaxValue)
            {
                value = (DateTime)range.MaxValue;
            }
            return value;
        }

        /// <summary>
        /// The Right flag is tested bitwise, so a combined state such as Left plus Right still
        /// counts as the selection button.
        /// </summary>
        private static bool IsSelectionButton(MouseButtons button) => 
            ((button & MouseButtons.Right) == MouseButtons.Right);

        private void OnAxisWholeRangeChanged(object sender, AxisRangeChangedEventArgs e)
        {
            ((XYDiagram)base.Diagram).ResetZoom(null);
            this.ClearXSelection();
        }

        public object SelectionStart
        {
            get
            {
                ConstantLine line = this.selectionStartLine;
                return ((line != null) ? line.AxisValue : null);
            }
        }

        public object SelectionEnd
        {
            get
            {
                ConstantLine line = this.selectionEndLine;
                return ((line != null) ? line.AxisValue : null);
            }
        }

        /// <summary>
        /// Both lines are set and cleared together, so either being non-null means a selection
        /// exists.
        /// </summary>
        private bool HasSelection =>
            ((this.selectionStartLine != null) || (this.selectionEndLine != null));

        public bool AllowEmptySelection
        {
            get => 
                this.allowEmptySelection;
            set => 
                this.allowEmptySelection = value;
        }

        public bool IntervalSelected =>
            ((this.SelectionStart != null) && (this.SelectionEnd != null));

        /// <summary>
        /// This throws NullReferenceException when there is no selection, so IntervalSelected is
        /// checked first, as IsPointIntoSelection does.
        /// </summary>
        public bool IsSelectionEmpty =>
            this.SelectionStart.Equals(this.SelectionEnd);
    }
}
