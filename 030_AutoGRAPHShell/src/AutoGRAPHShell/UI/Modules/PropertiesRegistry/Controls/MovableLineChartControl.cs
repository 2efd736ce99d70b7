/*
 * Lets the user drag the horizontal constant lines of the chart's Y axis with the mouse while only
 * Control is held. OnChanged turns a pixel tolerance into a Y-axis value tolerance from the
 * current visible range, and reruns when the handle is created, on zoom and on axis range change.
 * Mouse down picks the nearest constant line inside that tolerance, then captures the mouse and
 * turns off diagram mouse scrolling. Mouse move then shifts the line's AxisValue, and mouse up
 * releases everything. Key events replay a mouse move so the cursor updates when Control changes
 * without the mouse moving.
 */
using System;
using System.Drawing;
using DevExpress.Charts.Native;
using DevExpress.XtraCharts;
using System.Linq;
using System.Windows.Forms;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls
{
    public class MovableLineChartControl : SelectionChartControl
    {
        #region Основное

        private bool _isMovable;
        private ConstantLine _selectedLine;
        /// <summary>
        /// Signed distance from the line to the grab point, in whole pixels truncated toward zero,
        /// so the line keeps that offset under the cursor while dragged.
        /// </summary>
        private int _selectedLineMovepoints;
        /// <summary>
        /// Grab point of the current drag; cleared once the cursor has left the dead zone around
        /// it.
        /// </summary>
        private DiagramCoordinates _captureCoord;
        private int _lineSelectionPixelAccuracy;
        private bool _hsplitCursor;
        private double _lineSelectionValueAccuracy;
        private double _lineSelectionValueAccuracyPerPixel;

        #region Настройки

        protected bool HSplitCursor
        {
            get { return _hsplitCursor; }
            set
            {
                if (_hsplitCursor == value)
                    return;

                _hsplitCursor = value;

                // ChartQueryCursor also forces HSplit while this flag is set, so the chart cannot
                // override the cursor.
                Cursor = _hsplitCursor ? Cursors.HSplit : Cursors.Default;
            }
        }

        public int LineSelectionPixelAccuracy
        {
            get { return _lineSelectionPixelAccuracy; }
            set
            {
                _lineSelectionPixelAccuracy = value;
                // Rederives the value tolerances; has no effect until a handle and an XY diagram
                // exist.
                OnChanged();
            }
        }

        public double LineSelectionValueAccuracy
        {
            get { return _lineSelectionValueAccuracy; }
            // Для вывода в панель свойств и настроек
            private set { _lineSelectionValueAccuracy = value; }
        }

        public double LineSelectionValueAccuracyPerPixel
        {
            get { return _lineSelectionValueAccuracyPerPixel; }
            // Для вывода в панель свойств и настроек
            private set { _lineSelectionValueAccuracyPerPixel = value; }
        }

        #endregion

        private XYDiagram XYDiagram
        {
            get { return Diagram as XYDiagram; }
        }

        private bool IsMovable
        {
            get
            {
                return _isMovable;
            }
            set
            {
                _isMovable = value;

                // The diagram is already grabbed by mouse. We also don't want the user 
                // to loose the focus in the chart, so we don't want to allow any action in the diagram
                if (XYDiagram != null)
                    ((XYDiagram2D)XYDiagram).ScrollingOptions.UseMouse = !value;
            }
        }
        #endregion

        #region Инициализация
        public MovableLineChartControl()
        {

            // Runs before any handle exists, so both value tolerances stay 0 and no line can be
            // picked until OnHandleCreated calls OnChanged.
            LineSelectionPixelAccuracy = 7;

            if (DesignMode != true)
            {
                HandleCreated += OnHandleCreated;
                Zoom += ChartZoom;
                KeyDown += Chart_KeyDown;

                MouseUp += ChartMouseUp;
                QueryCursor += ChartQueryCursor;
                AxisWholeRangeChanged += ChartAxisWholeRangeChanged;
                MouseDown += ChartMouseDown;
                MouseMove += ChartMouseMove;
                KeyUp += Chart_KeyUp;
            }
        }

        #endregion

        #region Инициализация дополнительного функционала

        private void OnHandleCreated(object sender, EventArgs e)
        {
            OnChanged();
        }

        private void ChartZoom(object sender, ChartZoomEventArgs e)
        {
            OnChanged();
        }

        private void ChartAxisWholeRangeChanged(object sender, AxisRangeChangedEventArgs e)
        {
            OnChanged();
        }
        #endregion

        #region Обработчики событий мыши

        private void ChartMouseDown(object sender, MouseEventArgs e)
        {
            // Only a bare Control press qualifies; Control with Shift or Alt does not start a
            // drag.
            if (MsgIsKeyDown(Keys.Control) && XYDiagram != null)
            {
                var captureCoord = ((XYDiagram2D)XYDiagram).PointToDiagram(e.Location);

                if (!captureCoord.IsEmpty)
                {
                    _selectedLine = null;
                    var distance = double.MaxValue;

                    foreach (ConstantLine line in XYDiagram.AxisY.ConstantLines)
                    {
                        // Example: 0.5 per pixel gives a tolerance of 3.5 with the default 7
                        // pixels; a line at 100 clicked at 102 gives a distance of 2, so it is
                        // picked with an offset of 4 pixels.
                        var lineDistance = captureCoord.NumericalValue - (double)line.AxisValue;
                        var lineDistanceAbs = Math.Abs(lineDistance);
                        // The strict less-than keeps the first of two equally close lines.
                        if (lineDistanceAbs <= LineSelectionValueAccuracy && lineDistanceAbs < distance)
                        {
                            _selectedLineMovepoints = (int)(lineDistance / LineSelectionValueAccuracyPerPixel);
                            distance = lineDistanceAbs;
                            _selectedLine = line;
                        }
                    }

                    if (_selectedLine != null)
                    {
                        _captureCoord = captureCoord;

                        IsMovable = true;
                        Capture = true;
                        HSplitCursor = true;

                        return;
                    }
                }
            }
        }

        private void ChartMouseMove(object sender, MouseEventArgs e)
        {
            if (XYDiagram == null)
                return;

            var isMovable = IsMovable;

            // Stops the drag if the left button is no longer down, for example when it was
            // released while no mouse up reached this control.
            if (isMovable && (e.Button & MouseButtons.Left) == 0)
            {
                IsMovable = false;
                Capture = false;
            }

            // An empty coordinate means the cursor is outside the diagram area; the cursor is
            // reset but a running drag is not ended.
            var mouseCoord = ((XYDiagram2D)XYDiagram).PointToDiagram(e.Location);

            if (mouseCoord.IsEmpty)
            {
                HSplitCursor = false;

                return;
            }
            else if (IsMovable)
            {
                // The line stays put until the cursor has moved at least one tolerance from the
                // grab point, so a click alone does not shift it. After that _captureCoord is null
                // and every move is applied. With the example above, the new value is the mouse
                // value minus 4 × 0.5.
                if (_captureCoord == null || System.Math.Abs(mouseCoord.NumericalValue - _captureCoord.NumericalValue) >= LineSelectionValueAccuracy)
                {
                    _captureCoord = null;

                    if (_selectedLine != null)
                        _selectedLine.AxisValue = mouseCoord.NumericalValue - _selectedLineMovepoints * LineSelectionValueAccuracyPerPixel;
                }
            }


            if (IsMovable)
            {
                HSplitCursor = true;
                return;
            }

            // Without bare Control no hover feedback is shown.
            if (!MsgIsKeyDown(Keys.Control))
            {
                HSplitCursor = false;
                OnParentCursorChanged(EventArgs.Empty);
                return;
            }

            // While hovering, shows the split cursor when any constant line lies within the
            // tolerance of the mouse value.
            if (XYDiagram.AxisY.ConstantLines.
                    OfType<IConstantLine>().
                    FirstOrDefault(l => Math.Abs(mouseCoord.NumericalValue - ((IAxisValueContainer)l).Value) <=
                    LineSelectionValueAccuracy) == null)
                HSplitCursor = false;
            else
                HSplitCursor = true;
        }

        private void ChartMouseUp(object sender, MouseEventArgs e)
        {
            // Ends the drag for any button, including when nothing was selected.
            IsMovable = false;
            Capture = false;
            _selectedLine = null;
        }

        private void ChartQueryCursor(object sender, QueryCursorEventArgs e)
        {
            if (HSplitCursor)
                e.Cursor = Cursors.HSplit;
        }
        #endregion

        #region Обработчики событий клавиатуры

        private void Chart_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control)
            {
                // Sends a synthetic move at the current cursor position with the current buttons,
                // so hover feedback appears as soon as Control is pressed.
                var controlMouseLocation = PointToClient(Control.MousePosition);
                OnMouseMove(new MouseEventArgs(Control.MouseButtons, 0, controlMouseLocation.X, controlMouseLocation.Y, 0));
            }
        }

        private void Chart_KeyUp(object sender, KeyEventArgs e)
        {
            // Releasing Control replays the move, so ChartMouseMove hides the split cursor when no
            // drag is running.
            if (!e.Control)
            {
                var controlMouseLocation = PointToClient(Control.MousePosition);
                OnMouseMove(new MouseEventArgs(Control.MouseButtons, 0, controlMouseLocation.X, controlMouseLocation.Y, 0));
            }
        }

        #endregion
        #region Основная логика
        private void OnChanged()
        {
            if (XYDiagram == null || !IsHandleCreated)
            {
                return;
            }

            // Example: a Y range of 0 to 200 drawn over 400 pixels gives 0.5 per pixel and a
            // tolerance of 3.5 at 7 pixels. The screen Y of the minimum is below that of the
            // maximum, so the difference is positive. The casts require a DateTime X axis and a
            // double Y axis.
            var visualRangeHeight = XYDiagram.AxisY.VisualRange.MaxValueInternal - XYDiagram.AxisY.VisualRange.MinValueInternal;
            var controlMinRangeLocation = XYDiagram.DiagramToPoint((DateTime)XYDiagram.AxisX.VisualRange.MinValue, (double)XYDiagram.AxisY.VisualRange.MinValue);
            var controlMaxRangeLocation = XYDiagram.DiagramToPoint((DateTime)XYDiagram.AxisX.VisualRange.MinValue, (double)XYDiagram.AxisY.VisualRange.MaxValue);
            var controlVisualRangeHeight = controlMinRangeLocation.Point.Y - controlMaxRangeLocation.Point.Y;

            LineSelectionValueAccuracyPerPixel = visualRangeHeight / controlVisualRangeHeight;
            LineSelectionValueAccuracy = LineSelectionValueAccuracyPerPixel * LineSelectionPixelAccuracy;
        }

        private static bool MsgIsKeyDown(Keys key)
        {
            // Compares the whole modifier set, so any extra modifier makes this false.
            return ModifierKeys == key;
        }
        #endregion
    }
}
