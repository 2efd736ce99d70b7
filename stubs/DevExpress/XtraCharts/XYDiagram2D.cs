// Stand-in for DevExpress XtraCharts (XYDiagram2D): a 2D diagram that stacks its visible panes one under another,
// maps values to control points and back, and paints axes, grid, strips, constant lines and series as plain lines.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace DevExpress.XtraCharts
{
    public abstract class XYDiagram2D : Diagram
    {
        private const int AxisSpace = 48;
        private const int LabelSpace = 18;

        protected XYDiagram2D()
        {
        }

        /// <summary>The chart the diagram belongs to.</summary>
        internal ChartControl Chart { get; set; }

        public XYDiagramDefaultPane DefaultPane { get; } = new XYDiagramDefaultPane();
        public XYDiagramPaneCollection Panes { get; } = new XYDiagramPaneCollection();
        public RectangleIndents Margins { get; } = new RectangleIndents();
        public int PaneDistance { get; set; } = 10;
        public bool EnableAxisXZooming { get; set; }
        public bool EnableAxisXScrolling { get; set; }
        public bool EnableAxisYZooming { get; set; }
        public bool EnableAxisYScrolling { get; set; }
        public ScrollingOptions ScrollingOptions { get; } = new ScrollingOptions();

        /// <summary>The primary argument axis.</summary>
        internal abstract Axis2D PrimaryAxisX { get; }

        /// <summary>The primary value axis.</summary>
        internal abstract Axis2D PrimaryAxisY { get; }

        public abstract List<Axis2D> GetAllAxesX();

        public abstract List<Axis2D> GetAllAxesY();

        public List<XYDiagramPaneBase> GetAllPanes()
        {
            var panes = new List<XYDiagramPaneBase> { DefaultPane };
            panes.AddRange(Panes);
            return panes;
        }

        public Axis2D FindAxisYByName(string name)
        {
            return GetAllAxesY().FirstOrDefault(a => a.Name == name);
        }

        public Axis2D FindAxisXByName(string name)
        {
            return GetAllAxesX().FirstOrDefault(a => a.Name == name);
        }

        public XYDiagramPaneBase FindPaneByName(string name)
        {
            return GetAllPanes().FirstOrDefault(p => p.Name == name);
        }

        #region data ranges

        /// <summary>Series shown by the chart.</summary>
        internal IEnumerable<Series> ChartSeries => Chart != null ? Chart.Series : new Series[0];

        internal ScaleType ArgumentScaleType
        {
            get
            {
                Series first = ChartSeries.FirstOrDefault();
                return first != null ? first.ActualArgumentScaleType : ScaleType.Numerical;
            }
        }

        /// <summary>The value axis a series is drawn against.</summary>
        internal Axis2D AxisOf(Series series)
        {
            var view = series.View as SwiftPlotSeriesView;
            return (Axis2D)view?.AxisY ?? PrimaryAxisY;
        }

        internal XYDiagramPaneBase PaneOf(Series series)
        {
            var view = series.View as SwiftPlotSeriesView;
            return view?.Pane ?? DefaultPane;
        }

        /// <summary>Wires the ranges of an axis so unset bounds follow the data.</summary>
        internal void BindAxis(Axis2D axis, bool isArgumentAxis)
        {
            axis.Diagram = this;
            if (isArgumentAxis)
            {
                axis.WholeRange.AutoBounds = () => ArgumentBounds();
                axis.VisualRange.AutoBounds = () => Tuple.Create(axis.WholeRange.MinValue, axis.WholeRange.MaxValue);
            }
            else
            {
                axis.WholeRange.AutoBounds = () => ValueBounds(axis);
                axis.VisualRange.AutoBounds = () => Tuple.Create(axis.WholeRange.MinValue, axis.WholeRange.MaxValue);
            }
        }

        private Tuple<object, object> ArgumentBounds()
        {
            double min = double.MaxValue, max = double.MinValue;
            foreach (Series series in ChartSeries)
                foreach (SeriesPoint point in series.Points)
                {
                    double v = point.ArgumentInternal;
                    if (double.IsNaN(v)) continue;
                    if (v < min) min = v;
                    if (v > max) max = v;
                }
            if (min > max) return null;
            ScaleType type = ArgumentScaleType;
            return Tuple.Create(Range.FromInternal(min, type), Range.FromInternal(max, type));
        }

        private Tuple<object, object> ValueBounds(Axis2D axis)
        {
            double min = double.MaxValue, max = double.MinValue;
            ScaleType type = ScaleType.Numerical;
            foreach (Series series in ChartSeries.Where(s => AxisOf(s) == axis))
            {
                type = series.ValueScaleType;
                foreach (SeriesPoint point in series.Points)
                {
                    if (point.IsEmpty) continue;
                    double v = point.Values[0];
                    if (v < min) min = v;
                    if (v > max) max = v;
                }
            }
            if (min > max) return null;
            if (min == max)
            {
                min -= 1d;
                max += 1d;
            }
            return Tuple.Create(Range.FromInternal(min, type), Range.FromInternal(max, type));
        }

        #endregion

        #region layout and mapping

        /// <summary>Places the visible panes one under another inside the client rectangle.</summary>
        internal void Layout(Rectangle client)
        {
            int farAxes = GetAllAxesY().Count(a => a.Alignment == AxisAlignment.Far && a.Visibility != DevExpress.Utils.DefaultBoolean.False);
            int left = client.Left + Math.Max(0, Margins.Left) + AxisSpace;
            int right = client.Right - Math.Max(0, Margins.Right) - Math.Max(10, farAxes * AxisSpace);
            int top = client.Top + Math.Max(0, Margins.Top) + 4;
            int bottom = client.Bottom - Math.Max(0, Margins.Bottom) - LabelSpace;
            List<XYDiagramPaneBase> panes = GetAllPanes();
            foreach (XYDiagramPaneBase pane in panes) pane.LayoutBounds = null;
            List<XYDiagramPaneBase> visible = panes.Where(p => p.Visible).ToList();
            if (!visible.Any() || right <= left || bottom <= top) return;
            // Panes above the last one that show the argument axis keep room for its labels below them.
            int labelled = visible.Take(visible.Count - 1).Count(p => PrimaryAxisX.GetVisibilityInPane(p));
            int height = bottom - top - PaneDistance * (visible.Count - 1) - labelled * LabelSpace;
            int fixedHeight = visible.Where(p => p.SizeMode == PaneSizeMode.UseSizeInPixels).Sum(p => p.SizeInPixels);
            int flexible = visible.Count(p => p.SizeMode != PaneSizeMode.UseSizeInPixels);
            int flexHeight = flexible > 0 ? Math.Max(10, (height - fixedHeight) / flexible) : 0;
            int y = top;
            foreach (XYDiagramPaneBase pane in visible)
            {
                int h = pane.SizeMode == PaneSizeMode.UseSizeInPixels ? pane.SizeInPixels : flexHeight;
                pane.LayoutBounds = new Rectangle(left, y, right - left, Math.Max(1, h));
                y += h + PaneDistance + (pane != visible[visible.Count - 1] && PrimaryAxisX.GetVisibilityInPane(pane) ? LabelSpace : 0);
            }
        }

        private void EnsureLayout(XYDiagramPaneBase pane)
        {
            if (!pane.LayoutBounds.HasValue && Chart != null)
                Layout(Chart.ClientRectangle);
        }

        private static bool TryGetRange(AxisBase axis, out double min, out double max)
        {
            min = axis.VisualRange.MinValueInternal;
            max = axis.VisualRange.MaxValueInternal;
            return !double.IsNaN(min) && !double.IsNaN(max);
        }

        internal bool TryMap(double argument, double value, Axis2D axisX, Axis2D axisY, XYDiagramPaneBase pane, out PointF point)
        {
            point = PointF.Empty;
            EnsureLayout(pane);
            double xMin, xMax, yMin, yMax;
            if (!pane.LayoutBounds.HasValue || !TryGetRange(axisX, out xMin, out xMax) || !TryGetRange(axisY, out yMin, out yMax))
                return false;
            Rectangle bounds = pane.LayoutBounds.Value;
            double xSpan = xMax - xMin, ySpan = yMax - yMin;
            double x = bounds.Left + (xSpan == 0 ? 0 : (argument - xMin) / xSpan * bounds.Width);
            double y = bounds.Bottom - (ySpan == 0 ? 0 : (value - yMin) / ySpan * bounds.Height);
            point = new PointF((float)Math.Max(-1e6, Math.Min(1e6, x)), (float)Math.Max(-1e6, Math.Min(1e6, y)));
            return true;
        }

        private ControlCoordinates ToPoint(object argument, object value, Axis2D axisX, Axis2D axisY, XYDiagramPaneBase pane)
        {
            axisX = axisX ?? PrimaryAxisX;
            axisY = axisY ?? PrimaryAxisY;
            pane = pane ?? DefaultPane;
            PointF p;
            if (!TryMap(Range.ToInternal(argument), Range.ToInternal(value), axisX, axisY, pane, out p))
                return new ControlCoordinates(Point.Empty, ControlCoordinatesVisibility.Undefined);
            Point point = Point.Round(p);
            Rectangle bounds = pane.LayoutBounds.Value;
            bool inside = point.X >= bounds.Left && point.X <= bounds.Right && point.Y >= bounds.Top && point.Y <= bounds.Bottom;
            return new ControlCoordinates(point, inside ? ControlCoordinatesVisibility.Visible : ControlCoordinatesVisibility.Hidden);
        }

        public ControlCoordinates DiagramToPoint(DateTime argument, double value)
        {
            return ToPoint(argument, value, null, null, null);
        }

        public ControlCoordinates DiagramToPoint(DateTime argument, DateTime value)
        {
            return ToPoint(argument, value, null, null, null);
        }

        public ControlCoordinates DiagramToPoint(double argument, double value)
        {
            return ToPoint(argument, value, null, null, null);
        }

        public ControlCoordinates DiagramToPoint(double argument, DateTime value)
        {
            return ToPoint(argument, value, null, null, null);
        }

        public ControlCoordinates DiagramToPoint(DateTime argument, double value, Axis2D axisX, Axis2D axisY, XYDiagramPaneBase pane)
        {
            return ToPoint(argument, value, axisX, axisY, pane);
        }

        public ControlCoordinates DiagramToPoint(DateTime argument, DateTime value, Axis2D axisX, Axis2D axisY, XYDiagramPaneBase pane)
        {
            return ToPoint(argument, value, axisX, axisY, pane);
        }

        public ControlCoordinates DiagramToPoint(double argument, double value, Axis2D axisX, Axis2D axisY, XYDiagramPaneBase pane)
        {
            return ToPoint(argument, value, axisX, axisY, pane);
        }

        public ControlCoordinates DiagramToPoint(double argument, DateTime value, Axis2D axisX, Axis2D axisY, XYDiagramPaneBase pane)
        {
            return ToPoint(argument, value, axisX, axisY, pane);
        }

        /// <summary>Reads the argument under a control point; empty outside every visible pane.</summary>
        public DiagramCoordinates PointToDiagram(Point point)
        {
            if (!ChartSeries.Any()) return new DiagramCoordinates();
            EnsureLayout(DefaultPane);
            foreach (XYDiagramPaneBase pane in GetAllPanes())
            {
                if (!pane.Visible || !pane.LayoutBounds.HasValue) continue;
                Rectangle bounds = pane.LayoutBounds.Value;
                if (!bounds.Contains(point)) continue;
                double min, max;
                if (!TryGetRange(PrimaryAxisX, out min, out max)) return new DiagramCoordinates();
                double argument = min + (bounds.Width == 0 ? 0 : (double)(point.X - bounds.Left) / bounds.Width * (max - min));
                return new DiagramCoordinates(ArgumentScaleType, argument, PrimaryAxisX, PrimaryAxisY, pane);
            }
            return new DiagramCoordinates();
        }

        #endregion

        #region painting

        internal void Paint(Graphics g, Rectangle client, Color foreColor)
        {
            Layout(client);
            Color lineColor = foreColor.IsEmpty ? Color.Black : foreColor;
            using (var font = new Font(FontFamily.GenericSansSerif, 7f))
            {
                List<XYDiagramPaneBase> visible = GetAllPanes().Where(p => p.Visible && p.LayoutBounds.HasValue).ToList();
                foreach (XYDiagramPaneBase pane in visible)
                {
                    Rectangle bounds = pane.LayoutBounds.Value;
                    if (!pane.BackColor.IsEmpty)
                        using (var brush = new SolidBrush(pane.BackColor)) g.FillRectangle(brush, bounds);
                    PaintAxesY(g, pane, font, lineColor);
                }
                XYDiagramPaneBase bottomPane = visible.LastOrDefault();
                XYDiagramPaneBase labelPane = visible.LastOrDefault(p => PrimaryAxisX.GetVisibilityInPane(p));
                foreach (XYDiagramPaneBase pane in visible)
                    PaintAxisX(g, pane, font, lineColor, pane == labelPane);
                PaintSeries(g);
                foreach (XYDiagramPaneBase pane in visible)
                {
                    using (var pen = new Pen(pane.BorderColor.IsEmpty ? Color.Gray : pane.BorderColor))
                        g.DrawRectangle(pen, pane.LayoutBounds.Value);
                }
                if (bottomPane != null && EnableAxisXScrolling && bottomPane.ScrollBarOptions.XAxisScrollBarVisible)
                    PaintScrollBar(g, bottomPane.LayoutBounds.Value, lineColor);
            }
        }

        /// <summary>A thin bar at the bottom of the pane: the visible part of the whole argument range.</summary>
        private void PaintScrollBar(Graphics g, Rectangle bounds, Color color)
        {
            double wholeMin = PrimaryAxisX.WholeRange.MinValueInternal, wholeMax = PrimaryAxisX.WholeRange.MaxValueInternal;
            double min, max;
            if (!TryGetRange(PrimaryAxisX, out min, out max) || double.IsNaN(wholeMin) || double.IsNaN(wholeMax) || wholeMax <= wholeMin)
                return;
            float left = bounds.Left + (float)((Math.Max(min, wholeMin) - wholeMin) / (wholeMax - wholeMin) * bounds.Width);
            float right = bounds.Left + (float)((Math.Min(max, wholeMax) - wholeMin) / (wholeMax - wholeMin) * bounds.Width);
            using (var brush = new SolidBrush(Color.FromArgb(90, color)))
                g.FillRectangle(brush, left, bounds.Bottom - 5, Math.Max(3f, right - left), 4);
        }

        private IEnumerable<Axis2D> AxesInPane(XYDiagramPaneBase pane)
        {
            foreach (Axis2D axis in GetAllAxesY())
            {
                bool bound = ChartSeries.Any(s => AxisOf(s) == axis && PaneOf(s) == pane);
                bool unbound = !ChartSeries.Any(s => AxisOf(s) == axis) && pane == DefaultPane;
                if ((bound || unbound) && axis.Visibility != DevExpress.Utils.DefaultBoolean.False && axis.GetVisibilityInPane(pane))
                    yield return axis;
            }
        }

        private void PaintAxesY(Graphics g, XYDiagramPaneBase pane, Font font, Color lineColor)
        {
            Rectangle bounds = pane.LayoutBounds.Value;
            int farIndex = 0;
            foreach (Axis2D axis in AxesInPane(pane))
            {
                double min, max;
                if (!TryGetRange(axis, out min, out max)) continue;
                ScaleType type = axis.VisualRange.MinValue is DateTime ? ScaleType.DateTime : ScaleType.Numerical;
                PointF p;
                foreach (Strip strip in axis.Strips.Where(s => s.Visible))
                {
                    PointF a, b;
                    if (!TryMap(0, Range.ToInternal(strip.MinValue), PrimaryAxisX, axis, pane, out a) ||
                        !TryMap(0, Range.ToInternal(strip.MaxValue), PrimaryAxisX, axis, pane, out b)) continue;
                    float top = Math.Max(bounds.Top, Math.Min(a.Y, b.Y));
                    float bottom = Math.Min(bounds.Bottom, Math.Max(a.Y, b.Y));
                    if (bottom <= top) continue;
                    var area = new RectangleF(bounds.Left, top, bounds.Width, bottom - top);
                    var hatch = strip.FillStyle.Options as HatchFillOptions;
                    using (Brush brush = hatch != null
                        ? new System.Drawing.Drawing2D.HatchBrush(hatch.HatchStyle, hatch.Color2, strip.Color)
                        : new SolidBrush(strip.Color))
                        g.FillRectangle(brush, area);
                }
                bool far = axis.Alignment == AxisAlignment.Far && axis != PrimaryAxisY;
                int x = far ? bounds.Right + farIndex++ * AxisSpace : bounds.Left;
                Color color = axis.Color.IsEmpty ? lineColor : axis.Color;
                using (var pen = new Pen(color))
                using (var gridPen = new Pen(axis.GridLines.Color.IsEmpty ? Color.FromArgb(60, color) : axis.GridLines.Color))
                using (var brush = new SolidBrush(axis.Label.TextColor.IsEmpty ? color : axis.Label.TextColor))
                {
                    g.DrawLine(pen, x, bounds.Top, x, bounds.Bottom);
                    const int ticks = 4;
                    for (int i = 0; i <= ticks; i++)
                    {
                        double v = min + (max - min) * i / ticks;
                        if (!TryMap(0, v, PrimaryAxisX, axis, pane, out p)) continue;
                        if (axis.GridLines.Visible)
                            g.DrawLine(gridPen, bounds.Left, p.Y, bounds.Right, p.Y);
                        string text = Chart.RaiseAxisLabel(axis, Range.FromInternal(v, type), v, FormatValue(v, type));
                        SizeF size = g.MeasureString(text ?? string.Empty, axis.Label.Font ?? font);
                        float tx = far ? x + 2 : x - size.Width - 2;
                        g.DrawString(text ?? string.Empty, axis.Label.Font ?? font, brush, tx, p.Y - size.Height / 2);
                    }
                    if (axis.Title.Visibility == DevExpress.Utils.DefaultBoolean.True && !string.IsNullOrEmpty(axis.Title.Text))
                        using (var titleBrush = new SolidBrush(axis.Title.TextColor.IsEmpty ? color : axis.Title.TextColor))
                            g.DrawString(axis.Title.Text, font, titleBrush, far ? x + 2 : bounds.Left + 2, bounds.Top + 1);
                }
                foreach (ConstantLine line in axis.ConstantLines.Where(l => l.Visible && l.AxisValue != null))
                {
                    if (!TryMap(0, Range.ToInternal(line.AxisValue), PrimaryAxisX, axis, pane, out p)) continue;
                    using (Pen pen = line.LineStyle.CreatePen(line.Color.IsEmpty ? lineColor : line.Color))
                        g.DrawLine(pen, bounds.Left, p.Y, bounds.Right, p.Y);
                }
            }
        }

        private void PaintAxisX(Graphics g, XYDiagramPaneBase pane, Font font, Color lineColor, bool withLabels)
        {
            Axis2D axis = PrimaryAxisX;
            double min, max;
            if (!TryGetRange(axis, out min, out max) || max <= min) return;
            Rectangle bounds = pane.LayoutBounds.Value;
            ScaleType type = ArgumentScaleType;
            double step = type == ScaleType.DateTime ? axis.DateTimeScaleOptions.StepTicks : axis.NumericScaleOptions.Step;
            double offset = type == ScaleType.DateTime ? axis.DateTimeScaleOptions.GridOffset * TimeSpan.TicksPerMillisecond : axis.NumericScaleOptions.GridOffset;
            while ((max - min) / step > Math.Max(2, bounds.Width / 60)) step *= 2;
            Color color = axis.Color.IsEmpty ? lineColor : axis.Color;
            PointF p;
            using (var gridPen = new Pen(axis.GridLines.Color.IsEmpty ? Color.FromArgb(60, color) : axis.GridLines.Color))
            using (var brush = new SolidBrush(axis.Label.TextColor.IsEmpty ? color : axis.Label.TextColor))
            {
                double first = Math.Ceiling((min - offset) / step) * step + offset;
                for (double v = first; v <= max; v += step)
                {
                    if (!TryMap(v, 0, axis, PrimaryAxisY, pane, out p)) continue;
                    if (axis.GridLines.Visible)
                        g.DrawLine(gridPen, p.X, bounds.Top, p.X, bounds.Bottom);
                    if (!withLabels || !axis.GetVisibilityInPane(pane)) continue;
                    string text = Chart.RaiseAxisLabel(axis, Range.FromInternal(v, type), v, FormatValue(v, type)) ?? string.Empty;
                    SizeF size = g.MeasureString(text, axis.Label.Font ?? font);
                    g.DrawString(text, axis.Label.Font ?? font, brush, p.X - size.Width / 2, bounds.Bottom + 2);
                }
            }
            foreach (ConstantLine line in axis.ConstantLines.Where(l => l.Visible && l.AxisValue != null))
            {
                if (!TryMap(Range.ToInternal(line.AxisValue), 0, axis, PrimaryAxisY, pane, out p)) continue;
                if (p.X < bounds.Left || p.X > bounds.Right) continue;
                using (Pen pen = line.LineStyle.CreatePen(line.Color.IsEmpty ? Color.Red : line.Color))
                    g.DrawLine(pen, p.X, bounds.Top, p.X, bounds.Bottom);
                if (line.Title.Visible && !string.IsNullOrEmpty(line.Title.Text))
                    using (var brush = new SolidBrush(line.Title.TextColor.IsEmpty ? lineColor : line.Title.TextColor))
                    {
                        Font titleFont = line.Title.Font ?? font;
                        SizeF size = g.MeasureString(line.Title.Text, titleFont);
                        float tx = line.Title.Alignment == ConstantLineTitleAlignment.Far ? p.X + 2 : p.X - size.Width - 2;
                        g.DrawString(line.Title.Text, titleFont, brush, tx, bounds.Top + 2);
                    }
            }
        }

        private void PaintSeries(Graphics g)
        {
            int index = 0;
            foreach (Series series in ChartSeries.ToList())
            {
                var view = series.View as SwiftPlotSeriesView;
                Color color = view != null && !view.Color.IsEmpty ? view.Color : Chart.PaletteColor(index);
                index++;
                if (view == null || !series.Visible || color == Color.Transparent || color.A == 0) continue;
                XYDiagramPaneBase pane = PaneOf(series);
                Axis2D axisY = AxisOf(series);
                if (!pane.Visible || !pane.LayoutBounds.HasValue) continue;
                var state = g.Save();
                g.SetClip(pane.LayoutBounds.Value);
                g.SmoothingMode = view.Antialiasing ? System.Drawing.Drawing2D.SmoothingMode.AntiAlias : System.Drawing.Drawing2D.SmoothingMode.None;
                using (Pen pen = view.LineStyle.CreatePen(color))
                {
                    var run = new List<PointF>();
                    foreach (SeriesPoint point in series.Points)
                    {
                        PointF p;
                        if (point.IsEmpty || !TryMap(point.ArgumentInternal, point.Values[0], PrimaryAxisX, axisY, pane, out p))
                        {
                            DrawRun(g, pen, run);
                            run.Clear();
                            continue;
                        }
                        run.Add(p);
                    }
                    DrawRun(g, pen, run);
                }
                g.Restore(state);
            }
        }

        private static void DrawRun(Graphics g, Pen pen, List<PointF> run)
        {
            if (run.Count > 1) g.DrawLines(pen, run.ToArray());
            else if (run.Count == 1) g.DrawLine(pen, run[0].X, run[0].Y, run[0].X + 1, run[0].Y);
        }

        private static string FormatValue(double value, ScaleType type)
        {
            if (type == ScaleType.DateTime)
                return ((DateTime)Range.FromInternal(value, ScaleType.DateTime)).ToString("g", CultureInfo.CurrentCulture);
            return value.ToString("G6", CultureInfo.CurrentCulture);
        }

        #endregion
    }
}
