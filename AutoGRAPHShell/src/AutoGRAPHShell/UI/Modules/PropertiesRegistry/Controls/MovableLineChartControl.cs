using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Charts.Native;
using DevExpress.XtraCharts;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls
{
    /// <summary>
    /// If last added series' view is <see cref="LineStackedSplineSeriesView"/>,
    /// it will cause excetion, because <see cref="ChartControl.QueryCursor"/> handler
    /// invokes InvokeRequred (and corresponding request) for every mouse move.
    /// For avoid it, series with "Spline" views should be added firstly.
    /// </summary>
    public class MovableLineChartControl : SelectionChartControl
    {
        #region Args

        bool _isDraggingConstLine;

        ConstantLine _selectedConstLine;

        int _yDiff;

        DiagramCoordinates _diagramMouseDownPos;

        int _lineSelectionPixelAccuracy;

        public int LineSelectionPixelAccuracy { get { return _lineSelectionPixelAccuracy; } set { _lineSelectionPixelAccuracy = value; ResetLineSelectionAccuracy(); } }

        bool _hSplitCursor;

        protected bool HSplitCursor
        {
            get { return _hSplitCursor; }
            set
            {
                if (_hSplitCursor == value)
                    return;
                _hSplitCursor = value;
                this.Cursor = _hSplitCursor ? Cursors.HSplit : Cursors.Default;
            }
        }

        XYDiagram XyDiagram
        {
            get { return Diagram as XYDiagram; }
        }

        bool IsDraggingConstLine
        {
            get { return _isDraggingConstLine; }
            set
            {
                _isDraggingConstLine = value;
                var xyDiagram = XyDiagram;
                if (xyDiagram != null)
                    xyDiagram.ScrollingOptions.UseMouse = !value;
            }
        }

        #region Accuracy

        public double LineSelectionValueAccuracy { get; private set; }

        public double LineSelectionValueAccuracyPerPixel { get; private set; }

        #endregion Args

        #endregion Args

        #region Constructor

        public MovableLineChartControl()
        {
            LineSelectionPixelAccuracy = 7;

            if (!DesignMode)
            {
                HandleCreated += ChartControlMovableLine_HandleCreated;
                Zoom += ChartControlMovableLine_Zoom;
                AxisWholeRangeChanged += ChartControlMovableLine_AxisWholeRangeChanged;
                MouseDown += ChartControlMovableLine_MouseDown;
                MouseMove += ChartControlMovableLine_MouseMove;
                MouseUp += ChartControlMovableLine_MouseUp;
                QueryCursor += ChartControlMovableLine_QueryCursor;
                KeyDown += ChartControlMovableLine_KeyDown;
                KeyUp += ChartControlMovableLine_KeyUp;
            }
        }

        #endregion Constructor

        #region Events

#if !AABOTHER

        private void ChartControlMovableLine_HandleCreated(object sender, EventArgs e)
        {
            this.ResetLineSelectionAccuracy();
        }

        private void ChartControlMovableLine_Zoom(object sender, ChartZoomEventArgs e)
        {
            this.ResetLineSelectionAccuracy();
        }

        private void ChartControlMovableLine_AxisWholeRangeChanged(object sender, AxisRangeChangedEventArgs e)
        {
            this.ResetLineSelectionAccuracy();
        }

        private void ChartControlMovableLine_MouseDown(object sender, MouseEventArgs e)
        {
            var ctrl = IsKeyPressed(Keys.Control);
            if (!ctrl)
                return;
            var xyDiagram = this.Diagram as XYDiagram;
            if (xyDiagram == null)
                return;
            var pos = xyDiagram.PointToDiagram(e.Location);
            if (pos.IsEmpty)
                return;

            _selectedConstLine = null;
            var smallestDiff = double.MaxValue;
            foreach (ConstantLine constLine in xyDiagram.AxisY.ConstantLines)
            {
                double diff = pos.NumericalValue - ((double)constLine.AxisValue);
                double diffAbs = Math.Abs(diff);
                if (diffAbs <= LineSelectionValueAccuracy && diffAbs < smallestDiff)
                {
                    smallestDiff = diffAbs;
                    _yDiff = (int)(diff / LineSelectionValueAccuracyPerPixel);
                    _selectedConstLine = constLine;
                }
            }
            if (_selectedConstLine != null)
            {
                _diagramMouseDownPos = pos;
                IsDraggingConstLine = true;
                Capture = true;
                HSplitCursor = true;
            }
        }

        private void ChartControlMovableLine_MouseMove(object sender, MouseEventArgs e)
        {
            var xyDiagram = Diagram as XYDiagram;
            if (xyDiagram == null)
                return;

            if (IsDraggingConstLine && (e.Button & System.Windows.Forms.MouseButtons.Left) == 0)
            {
                IsDraggingConstLine = false;
                Capture = false;
            }

            var diagramPos = xyDiagram.PointToDiagram(e.Location);

            if (diagramPos.IsEmpty)
            {
                HSplitCursor = false;
                return;
            }

            if (IsDraggingConstLine)
            {
                if (_diagramMouseDownPos != null)
                {
                    if (Math.Abs(diagramPos.NumericalValue - _diagramMouseDownPos.NumericalValue) < LineSelectionValueAccuracy)
                    {
                        HSplitCursor = true;
                        return;
                    }

                    _diagramMouseDownPos = null;
                }

                if (_selectedConstLine != null)
                {
                    _selectedConstLine.AxisValue = diagramPos.NumericalValue - _yDiff * LineSelectionValueAccuracyPerPixel;
                }
            }

            if (IsDraggingConstLine)
            {
                HSplitCursor = true;
                return;
            }

            var ctrlPressed = IsKeyPressed(Keys.Control);
            if (ctrlPressed)
            {
                var found = xyDiagram.AxisY.ConstantLines.OfType<IConstantLine>()
                    .FirstOrDefault(x => Math.Abs(diagramPos.NumericalValue - ((IAxisValueContainer)x).Value) <= LineSelectionValueAccuracy);
                HSplitCursor = !(found == null);
                return;
            }

            HSplitCursor = false;

            this.OnParentCursorChanged(EventArgs.Empty);
        }

        void ChartControlMovableLine_MouseUp(object sender, MouseEventArgs e)
        {
            IsDraggingConstLine = false;
            Capture = false;

            _selectedConstLine = null;
        }

        private void ChartControlMovableLine_QueryCursor(object sender, QueryCursorEventArgs e)
        {
            if (!HSplitCursor)
                return;

            e.Cursor = Cursors.HSplit;
        }

        private void ChartControlMovableLine_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                var mousePosition = PointToClient(MousePosition);
                //Justification: Это эмуляция мыши.
                OnMouseMove(new MouseEventArgs(MouseButtons, 0, mousePosition.X, mousePosition.Y, 0));
            }
        }

        private void ChartControlMovableLine_KeyUp(object sender, KeyEventArgs e)
        {
            if (!e.Control)
            {
                var mousePosition = PointToClient(MousePosition);
                //Justification: Это эмуляция мыши.
                OnMouseMove(new MouseEventArgs(MouseButtons, 0, mousePosition.X, mousePosition.Y, 0));
            }
        }

#endif

        #endregion Events

# if !AABOTHER
        /// <summary>
        /// I need reset accuracy of line selection, if new axis range or zoom was set.
        /// </summary>
        void ResetLineSelectionAccuracy()
        {
            if (!this.IsHandleCreated)
                return;
            var diag = this.Diagram as XYDiagram;
            if (diag == null)
                return;

            var valueIndicator = ((double)diag.AxisY.VisualRange.MaxValueInternal) -
                                 ((double)diag.AxisY.VisualRange.MinValueInternal);

            var location = diag.DiagramToPoint(
                (DateTime)diag.AxisX.VisualRange.MinValue,
                (double)diag.AxisY.VisualRange.MaxValue);
            var imageIndicator = diag.DiagramToPoint(
                (DateTime)diag.AxisX.VisualRange.MinValue,
                (double)diag.AxisY.VisualRange.MinValue).Point.Y - location.Point.Y;

            LineSelectionValueAccuracyPerPixel = valueIndicator / imageIndicator;
            LineSelectionValueAccuracy = LineSelectionValueAccuracyPerPixel * LineSelectionPixelAccuracy;
        }
#endif

        static bool IsKeyPressed(Keys key)
        {
            return ModifierKeys == key;
        }
    }
}
