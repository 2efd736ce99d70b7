// Stand-in for DevExpress XtraCharts (ChartControl): a WinForms control that holds series, builds a swift plot
// diagram for them and paints it (series as plain lines), raising the custom-draw, crosshair and scroll events.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraCharts
{
    public class ChartControl : Control, ISupportInitialize, DevExpress.LookAndFeel.ISupportLookAndFeel
    {
        private static readonly Color[] palette =
        {
            Color.RoyalBlue, Color.OrangeRed, Color.SeaGreen, Color.DarkOrchid, Color.Goldenrod,
            Color.Teal, Color.Crimson, Color.SaddleBrown, Color.SteelBlue, Color.OliveDrab
        };

        private Diagram diagram;
        private int initCount;
        private Point? dragStart;
        private double dragMin, dragMax;

        public ChartControl()
        {
            Series = new SeriesCollection(this);
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
        }

        public SeriesCollection Series { get; }

        /// <summary>The diagram; a swift plot diagram is made when the first series arrives and kept.</summary>
        public Diagram Diagram
        {
            get
            {
                if (diagram == null && Series.Count > 0)
                {
                    diagram = new SwiftPlotDiagram { Chart = this };
                    RelayoutDiagram();
                }
                return diagram;
            }
            set
            {
                diagram = value;
                if (value is XYDiagram2D xy)
                    xy.Chart = this;
                RelayoutDiagram();
            }
        }

        public Series[] SeriesSerializable
        {
            get { return Series.ToArray(); }
            set
            {
                Series.Clear();
                if (value != null) Series.AddRange(value);
            }
        }

        public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel();
        public DevExpress.Utils.ToolTipController ToolTipController { get; set; } = new DevExpress.Utils.ToolTipController();
        public CrosshairOptions CrosshairOptions { get; } = new CrosshairOptions();
        public ChartToolTipOptions ToolTipOptions { get; } = new ChartToolTipOptions();
        public RectangularBorder BorderOptions { get; } = new RectangularBorder();
        public Legend Legend { get; } = new Legend();
        public bool AutoLayout { get; set; } = true;
        public bool CacheToMemory { get; set; }
        public DevExpress.Utils.DefaultBoolean CrosshairEnabled { get; set; } = DevExpress.Utils.DefaultBoolean.Default;

        /// <summary>The text shown while the chart has no series points.</summary>
        public EmptyChartText EmptyChartText { get; } = new EmptyChartText();

        public bool RefreshDataOnRepaint { get; set; } = true;

        public event CustomDrawAxisLabelEventHandler CustomDrawAxisLabel;
        public event HotTrackEventHandler ObjectHotTracked;
        public event CustomPaintEventHandler CustomPaint;
        public event CustomDrawCrosshairEventHandler CustomDrawCrosshair;
        public event ChartScrollEventHandler Scroll;
        public event EventHandler BoundDataChanged;

        public Series GetSeriesByName(string name)
        {
            return Series.FirstOrDefault(s => s.Name == name);
        }

        public PaletteEntry[] GetPaletteEntries(int count)
        {
            return Enumerable.Range(0, Math.Max(0, count)).Select(i => new PaletteEntry(PaletteColor(i), PaletteColor(i))).ToArray();
        }

        internal Color PaletteColor(int index)
        {
            return palette[index % palette.Length];
        }

        public void BeginInit()
        {
            initCount++;
        }

        public void EndInit()
        {
            if (initCount > 0) initCount--;
            if (initCount == 0)
            {
                RelayoutDiagram();
                Invalidate();
                EndLoading?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>Lays the panes out for the current size, so pane bounds are known before the next paint.</summary>
        internal void RelayoutDiagram()
        {
            (diagram as XYDiagram2D)?.Layout(ClientRectangle);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            RelayoutDiagram();
            base.OnSizeChanged(e);
        }

        internal void OnSeriesChanged()
        {
            RelayoutDiagram();
            if (initCount > 0) return;
            BoundDataChanged?.Invoke(this, EventArgs.Empty);
            Invalidate();
        }

        /// <summary>Offers an axis label for custom text and returns the text to draw.</summary>
        internal string RaiseAxisLabel(AxisBase axis, object value, double internalValue, string text)
        {
            var item = new AxisLabelItemBase(axis, value, internalValue, text);
            CustomDrawAxisLabel?.Invoke(this, new CustomDrawAxisLabelEventArgs(item));
            return item.Text;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color back = BackColor.IsEmpty ? SystemColors.Window : BackColor;
            e.Graphics.Clear(back);
            var xy = Diagram as XYDiagram2D;
            if (xy != null && Series.Count > 0)
            {
                Color fore = Color.FromArgb(back.R > 128 ? 0 : 255, back.G > 128 ? 0 : 255, back.B > 128 ? 0 : 255);
                xy.Paint(e.Graphics, ClientRectangle, fore);
            }
            CustomPaint?.Invoke(this, new CustomPaintEventArgs(e.Graphics, ClientRectangle));
            base.OnPaint(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            var xy = Diagram as SwiftPlotDiagram;
            if (e.Button == MouseButtons.Left && xy != null && xy.EnableAxisXScrolling && xy.ScrollingOptions.UseMouse && !xy.PointToDiagram(e.Location).IsEmpty)
            {
                dragStart = e.Location;
                dragMin = xy.AxisX.VisualRange.MinValueInternal;
                dragMax = xy.AxisX.VisualRange.MaxValueInternal;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            dragStart = null;
            base.OnMouseUp(e);
        }

        /// <summary>Dragging with the left button scrolls the argument axis inside its whole range.</summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            RaiseQueryCursor();
            var xy = Diagram as SwiftPlotDiagram;
            if (xy != null && dragStart.HasValue && e.Button == MouseButtons.Left && xy.DefaultPane.LayoutBounds.HasValue)
            {
                int width = xy.DefaultPane.LayoutBounds.Value.Width;
                double shift = width == 0 ? 0 : (dragStart.Value.X - e.X) * (dragMax - dragMin) / width;
                double wholeMin = xy.AxisX.WholeRange.MinValueInternal, wholeMax = xy.AxisX.WholeRange.MaxValueInternal;
                if (dragMin + shift < wholeMin) shift = wholeMin - dragMin;
                if (dragMax + shift > wholeMax) shift = wholeMax - dragMax;
                ScaleType type = xy.ArgumentScaleType;
                xy.AxisX.VisualRange.SetMinMaxValues(Range.FromInternal(dragMin + shift, type), Range.FromInternal(dragMax + shift, type));
                Scroll?.Invoke(this, new ChartScrollEventArgs(xy.AxisX.VisualRange, xy.AxisX.VisualRange));
                Invalidate();
            }
            else if (xy != null && CrosshairEnabled != DevExpress.Utils.DefaultBoolean.False && !xy.PointToDiagram(e.Location).IsEmpty)
            {
                var group = new CrosshairElementGroup();
                foreach (Series series in Series)
                {
                    SeriesPoint point = series.Points.FirstOrDefault(p => !p.IsEmpty);
                    if (point != null) group.CrosshairElements.Add(new CrosshairElement(series, point));
                }
                CustomDrawCrosshair?.Invoke(this, new CustomDrawCrosshairEventArgs(new System.Collections.Generic.List<CrosshairElementGroup> { group }));
            }
            base.OnMouseMove(e);
        }

        public event ChartZoomEventHandler Zoom;
        public event AxisRangeChangedEventHandler AxisWholeRangeChanged;
        public event QueryCursorEventHandler QueryCursor;

        /// <summary>Lets the handlers choose the cursor shown over the chart.</summary>
        private void RaiseQueryCursor()
        {
            if (QueryCursor == null)
                return;
            var args = new QueryCursorEventArgs(Cursor);
            QueryCursor(this, args);
            if (args.Cursor != null && args.Cursor != Cursor)
                Cursor = args.Cursor;
        }

        /// <summary>The chart's own data bindings (none are kept by the stand-in).</summary>
        public new object DataBindings { get; set; }

        public SeriesSelectionMode SeriesSelectionMode { get; set; } = SeriesSelectionMode.Point;

        public SeriesTemplate SeriesTemplate { get; } = new SeriesTemplate();

        /// <summary>Raised once the chart has finished loading its settings (after EndInit).</summary>
        public event EventHandler EndLoading;

        /// <summary>The items the series that name data members take their points from; null empties those series.</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                foreach (Series series in Series)
                    series.BindTo(value as System.Collections.IEnumerable);
                OnSeriesChanged();
            }
        }

        private object dataSource;

        /// <summary>False: the chart's look is not passed on to controls inside it (it has none).</summary>
        public bool IgnoreChildren => false;
    }
}
