/*
 * Lets the user pick, edit and snap map overlays, turns a polyline into a polygon on a background
 * worker, and writes polygons and radius points out as text records. The hit, edit and snap
 * methods walk the shared Features2 array from last to first, use HitRadius as the pick tolerance,
 * and pass each hit to the shared Engine, which must exist before they run. Polygon construction
 * runs BuildPolygonInBackground with a PolygonResult argument, reports progress through
 * OnBuildProgress and finishes in OnPolygonBuilt, which adds the polygon to the document. The
 * nested writer types build a title and a body string and write them to a stream between encoded
 * header and footer bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using JallaDex;
using JallaDex.UI;
using KML;
using GeoClasses;

/// <summary>
/// Редактирование и построение полигонов на карте.
/// </summary>
internal partial class ChatFileExport : ShellHost
{
    #region Fields

    /// <summary>
    /// Радиус попадания в объект при выборе.
    /// </summary>
    internal float HitRadius = 8f;

    /// <summary>
    /// Перемещать ли новую контрольную точку.
    /// </summary>
    internal bool IsMoveNewChp = true;

    /// <summary>
    /// Включена ли привязка.
    /// </summary>
    internal bool EnableSnap = true;

    /// <summary>
    /// Отображать ли контур.
    /// </summary>
    internal bool ShowOutline = true;

    /// <summary>
    /// Количество вершин.
    /// </summary>
    internal int CountVertex = 5;

    /// <summary>
    /// Идентификатор контекста редактирования.
    /// </summary>
    internal int ContextId = 20;

    /// <summary>
    /// Минимальная длина отрезка.
    /// </summary>
    internal double MinSegmentLength = 20d;

    /// <summary>
    /// Отображение имён полигонов.
    /// </summary>
    internal GeoFenceNameStatus NameStatus = GeoFenceNameStatus.Show;

    /// <summary>
    /// Положение формы редактирования.
    /// </summary>
    internal Point EditFormLocation = Point.Empty;

    /// <summary>
    /// Цвет последней линии.
    /// </summary>
    internal Color LastLineColor = Color.Green;

    /// <summary>
    /// Цвет недопустимого объекта.
    /// </summary>
    internal Color InvalidColor = Color.Red;

    /// <summary>
    /// Ширина последней линии.
    /// </summary>
    internal float LastLineWidth = 1f;

    /// <summary>
    /// Прозрачность.
    /// </summary>
    internal int Alpha = 128;

    /// <summary>
    /// Интервал обновления.
    /// </summary>
    internal int RefreshInterval = 30;

    /// <summary>
    /// Индекс выбранного объекта.
    /// </summary>
    internal int SelectedIndex = -1;

    /// <summary>
    /// Режим редактирования карты.
    /// </summary>
    internal ChpEditMode EditMode = ChpEditMode.NoEdit;

    /// <summary>
    /// Текст подписи.
    /// </summary>
    internal string LabelText = ResourceStringTable.GetString(18372);

    /// <summary>
    /// Дополнительный текст.
    /// </summary>
    internal string ResourceTextSecondary = ResourceStringTable.GetString(18369);

    /// <summary>
    /// Момент последнего обновления.
    /// </summary>
    private DateTime LastUpdate = DateTime.UtcNow;

    /// <summary>
    /// Стек отмены действий.
    /// </summary>
    private Stack<KmlStyleHolder> undoStack = new Stack<KmlStyleHolder>();

    /// <summary>
    /// Прямоугольник выделения.
    /// </summary>
    private Rectangle selectionRect = Rectangle.Empty;

    /// <summary>
    /// Кодировка текста.
    /// </summary>
    private Encoding textEncoding = Encoding.Unicode;

    #endregion

    public ChatFileExport()
    {
    }

    #region Methods

    /// <summary>
    /// Начинает новый сеанс редактирования.
    /// </summary>
    private void InitSession()
    {
        // A fresh editor replaces any previous one, so selection state held by the old Engine does
        // not carry over into the new session.
        Engine = new KmlFeatureEditor();
        // The snap setting is copied into the editor once, when the session starts, so later
        // changes to EnableSnap reach the editor only at the next InitSession.
        Engine.isDirty = EnableSnap;
    }

    /// <summary>
    /// Завершает шаг редактирования в зависимости от режима.
    /// </summary>
    private void RunEditLoop()
    {
        // The hatch, step and busy callbacks are reset before the mode is checked, so the UI is
        // cleared on every path, including the early return below.
        if (AreaHatch != null)
        {
            AreaHatch(null);
        }
        if (StepChanged != null)
        {
            StepChanged(0);
        }
        if (BusyChanged2 != null)
        {
            BusyChanged2(false);
        }

        // Engine must be non-null here, because its mode decides which of three outcomes follows.
        ChpEditMode mode = Engine.editMode;
        if (mode == ChpEditMode.None)
        {
            // In None mode the editor's selected object is added with its style and the current
            // Engine is kept, because the method returns before the session logic below.
            AddFeature(Engine.SelectedGeoObject, Engine.SelectedStyle);
            return;
        }
        if (mode == ChpEditMode.NoEdit)
        {
            // NoEdit starts a new session with a new editor, while every other mode drops the
            // editor by setting Engine to null.
            InitSession();
        }
        else
        {
            Engine = null;
        }
    }

    /// <summary>
    /// Выбирает объекты, попавшие в прямоугольник.
    /// </summary>
    private bool TryHitVertex(MapViewport viewport, object context, int x1, int y1, int x2, int y2)
    {
        // Returns true when at least one overlay intersects the rectangle, whether or not the
        // editor then accepted it.
        bool result = false;
        // A rectangle with zero width or zero height selects nothing, and neither does an empty or
        // null feature list.
        if (x1 == x2 || y1 == y2)
        {
            return result;
        }
        if (Features2 == null || Features2.Length == 0)
        {
            return result;
        }
        // The corners are put in order so that x1 <= x2 and y1 <= y2, whatever direction the user
        // dragged. For example, (50,80)-(10,20) becomes (10,20)-(50,80).
        if (x1 > x2)
        {
            int temp = x2;
            x2 = x1;
            x1 = temp;
        }
        if (y1 > y2)
        {
            int temp = y2;
            y2 = y1;
            y1 = temp;
        }

        // HitRadius gives the pick tolerance in the viewport's pixel space for the overlay hit
        // tests.
        OverlayResources resources = new OverlayResources(0, 0, viewport.ViewWidth, viewport.ViewHeight, HitRadius);
        // The screen pixel coordinates are stored in the Longitude and Latitude fields of the two
        // corner points so they can be passed to HitTest.
        PointDouble start = new PointDouble() { Longitude = x1, Latitude = y1 };
        PointDouble end = new PointDouble() { Longitude = x2, Latitude = y2 };
        bool isCtrl = (Control.ModifierKeys & Keys.Control) == Keys.Control;

        // The array is walked from the highest index down to zero.
        for (int index = Features2.Length - 1; index > -1; index--)
        {
            Overlay overlay = Features2[index];
            if (!overlay.HitTest(start, end, viewport, context, resources))
            {
                continue;
            }
            result = true;
            Engine.drawingContext = new KmlObjectEntry(overlay.GeoObject, index);
            // Features2 is passed by ref, so the editor may replace the array, and undoStack and a
            // new SequenceNumber built from ContextId go with every call.
            if (Engine.TryEditFeature(ref Features2, kmlFile, undoStack, Shell, isCtrl, null, null, new SequenceNumber(ContextId)))
            {
                // After the first edit is accepted, the flag passed on is true for every later
                // hit, even when Ctrl is not held.
                isCtrl = true;
            }
        }
        return result;
    }

    /// <summary>
    /// Передаёт все объекты редактору.
    /// </summary>
    private bool DeleteSelectedVertices()
    {
        // Every overlay is passed to the editor, not just hit ones, so the result is true whenever
        // Features2 has at least one element.
        bool result = false;
        // The flag starts false, unlike in TryHitVertex where it follows the Ctrl key, and it
        // turns true after the first accepted edit.
        bool isCtrl = false;
        for (int index = Features2.Length - 1; index > -1; index--)
        {
            Overlay overlay = Features2[index];
            result = true;
            Engine.drawingContext = new KmlObjectEntry(overlay.GeoObject, index);
            if (Engine.TryEditFeature(ref Features2, kmlFile, undoStack, Shell, isCtrl, null, null, new SequenceNumber(ContextId)))
            {
                isCtrl = true;
            }
        }
        return result;
    }

    /// <summary>
    /// Обрабатывает завершение построения полигона.
    /// </summary>
    private void OnPolygonBuilt(object sender, RunWorkerCompletedEventArgs e)
    {
        ProgressWorker worker = sender as ProgressWorker;
        PolygonResult result = e.Result as PolygonResult;
        // The renderer and the label and busy indicators are reset before the cancellation check,
        // so they are cleared even when the build was cancelled.
        ActiveRenderer = null;
        if (PrimaryLabel != null)
        {
            PrimaryLabel(false, 100);
        }
        if (BusyChanged != null)
        {
            BusyChanged(false);
        }
        if (worker.CancellationRequested)
        {
            return;
        }

        // A messageError other than the enum's default value means construction failed. The error
        // and its text go to the DefaultStyle callback and no polygon is added.
        PointsPolygone points = result.Polygon;
        if (points.messageError != default(eErrorConstructionPolygon))
        {
            if (DefaultStyle != null)
            {
                DefaultStyle(points.messageError, points.strError);
            }
            return;
        }
        // With no outer ring there is nothing to build, so the method returns without adding
        // anything or reporting an error.
        if (points.externalPoints == null)
        {
            return;
        }

        KMLPolygon polygon = new KMLPolygon();
        polygon.Name = string.Empty;
        polygon.Points = points.externalPoints;
        polygon.Holes = points.internalPoints;
        if (result.Style != null)
        {
            polygon.StyleID = result.Style.ID;
        }
        // Metadata is created when it is missing so that CopyMetadata has a target for the source
        // polyline's metadata.
        if (polygon.Metadata == null)
        {
            polygon.Metadata = new KMLMetadata();
        }
        KmlObjectEditor.CopyMetadata(polygon, result.Polyline);
        // The name and style come from the original request, not from the new polygon, which is
        // created with an empty Name.
        AddObject(polygon, result.Name, result.Style, true);
    }

    /// <summary>
    /// Строит полигон в фоновом потоке.
    /// </summary>
    private void BuildPolygonInBackground(object sender, DoWorkEventArgs e)
    {
        ProgressWorker worker = sender as ProgressWorker;
        PolygonResult request = (PolygonResult)e.Argument;
        Stopwatch stopwatch = Stopwatch.StartNew();
        // With Reverse set, a copy of the first point is appended so the point sequence ends where
        // it started. This changes only the request's own list, because the PolygonResult
        // constructor copied the polyline's points into a new list.
        if (request.Reverse)
        {
            request.Points.Add(request.Points[0]);
        }
        KMLSinglePoint[] points = request.Points.ToArray();
        // Tolerance is divided by 100 before use. For example, a Tolerance of 5 is passed as 0.05.
        // Progress and cancellation are wired to the worker so OnBuildProgress receives updates
        // and a cancel request can be seen during construction.
        request.Polygon = Mathematics.ConstructionPolygon(points, request.Scale, request.Tolerance / 100d, request.Closed,
            new AGInterfaces.ReportProgress(worker.ReportProgress), new AGInterfaces.CancellationPending(worker.PollCancellation));
        // The elapsed time and the built polygon travel back in the same request object, which
        // becomes the worker result that OnPolygonBuilt reads.
        request.ElapsedMs = stopwatch.ElapsedMilliseconds;
        e.Result = request;
    }

    /// <summary>
    /// Обрабатывает изменение прогресса построения.
    /// </summary>
    private void OnBuildProgress(object sender, ProgressChangedEventArgs e)
    {
        if (PrimaryLabel != null)
        {
            // While building, the label is shown with the current percentage. OnPolygonBuilt later
            // sends false and 100.
            PrimaryLabel(true, e.ProgressPercentage);
        }
    }

    /// <summary>
    /// Привязывает точку к ближайшему замкнутому объекту.
    /// </summary>
    private bool TrySnapToNearbyPoint(double longitude, double latitude, int excludeIndex, PointDouble point, MapViewport viewport, object context)
    {
        // Returns true at the first match, scanning from the highest index. Only then are the
        // start coordinates of that overlay's first segment copied into point.
        if (Features2 == null)
        {
            return false;
        }

        OverlayResources resources = new OverlayResources(0, 0, viewport.ViewWidth, viewport.ViewHeight, HitRadius);
        for (int index = Features2.Length - 1; index > -1; index--)
        {
            // excludeIndex lets the caller leave out one overlay, such as the one being moved, so
            // it cannot snap to itself.
            if (index == excludeIndex)
            {
                continue;
            }
            Overlay overlay = Features2[index];
            // Radius points, hidden overlays and overlays whose handle is missing or not closed
            // are skipped, so only visible closed shapes can be snap targets.
            if (overlay is RadiusPoint)
            {
                continue;
            }
            if (!overlay.IsVisible(viewport, context, resources))
            {
                continue;
            }
            RouteSegmentSet segments = overlay.CreateHandle(longitude, latitude, viewport, context);
            if (segments == null || !segments.IsClosed)
            {
                continue;
            }
            // A closed handle must have at least one segment here, because the first segment's
            // start point is used as the snap location.
            point.Latitude = segments.Segments[0].StartPoint.Latitude;
            point.Longitude = segments.Segments[0].StartPoint.Longitude;
            return true;
        }
        return false;
    }

    #endregion

    #region Nested types

    /// <summary>
    /// Снимок состояния редактирования.
    /// </summary>
    private class EditSnapshot
    {
        /// <summary>
        /// Plain holder of edit-state values; nothing in this class reads or checks them.
        /// </summary>
        internal bool Active;
        internal MapViewport Context;
        internal object Tag;
        internal Overlay[] Shapes;
        internal Rectangle Bounds;
        internal GeoFenceNameStatus NameStatus;
        internal bool Closed;
        internal bool Filled;
        internal bool Hidden;
        internal FenceSegment[] Parts;
        internal bool Dirty;
        internal bool Selected;
        internal bool Snapped;
        internal string Title;
        internal string Label;
        internal float Opacity;

        public EditSnapshot()
        {
        }
    }

    /// <summary>
    /// Объекты и KML-файл для выгрузки.
    /// </summary>
    private class ExportRequest
    {
        internal Overlay[] Shapes;
        internal KMLFile KmlDocument;

        /// <summary>
        /// Pairs the overlays with the KML document they are exported together with; both
        /// references are stored as given.
        /// </summary>
        internal ExportRequest(Overlay[] shapes, KMLFile kmlDocument)
        {
            Shapes = shapes;
            KmlDocument = kmlDocument;
        }
    }

    /// <summary>
    /// Параметры и результат построения полигона.
    /// </summary>
    private class PolygonResult
    {
        internal KMLStyle Style;
        internal KMLPolyline Polyline;
        internal List<KMLSinglePoint> Points;
        internal double Scale;
        internal string Name;
        internal double Tolerance;
        internal bool Closed;
        internal bool Reverse;
        internal PointsPolygone Polygon;
        internal long ElapsedMs;

        /// <summary>
        /// The same object is both the worker argument and the worker result. The constructor fills
        /// in the inputs, and Polygon and ElapsedMs are set by BuildPolygonInBackground.
        /// </summary>
        internal PolygonResult(KMLPolyline polyline, string name, KMLStyle style, double scale, double tolerance, bool closed, bool reverse)
        {
            Polyline = polyline;
            // The points are copied into a new list, so appending a closing point for Reverse
            // leaves the polyline's own list unchanged.
            Points = new List<KMLSinglePoint>(polyline.Points);
            Name = name;
            Style = style;
            Scale = scale;
            Tolerance = tolerance;
            Closed = closed;
            Reverse = reverse;
        }
    }

    /// <summary>
    /// Базовая текстовая запись выгрузки.
    /// </summary>
    private class ExportWriterBase
    {
        internal string Title;

        /// <summary>
        /// The base writes nothing, so a subclass must override this method for its record to
        /// appear in the stream.
        /// </summary>
        internal virtual void WriteTo(Stream stream)
        {
        }

        internal string Body = string.Empty;
        /// <summary>
        /// Header and footer are encoded with code page 1251 each time an instance is created, and
        /// each ends with a line break.
        /// </summary>
        internal byte[] Header = Encoding.GetEncoding(1251).GetBytes(string.Concat(ResourceStringTable.GetString(18371), Environment.NewLine));
        internal byte[] Footer = Encoding.GetEncoding(1251).GetBytes(string.Concat(ResourceStringTable.GetString(18388), Environment.NewLine));

        public ExportWriterBase()
        {
        }
    }

    /// <summary>
    /// Запись полигона.
    /// </summary>
    private class PolygonRecord : ExportWriterBase
    {
        internal PolygonRecord(KMLPolygon polygon)
        {
            // The title is trimmed. If the polygon has no outer points, Body stays empty, and
            // WriteTo later writes nothing for this record.
            Title = polygon.Name.Trim();
            List<KMLSinglePoint> points = polygon.Points;
            if (points == null || points.Count <= 0)
            {
                return;
            }

            Body = ResourceStringTable.GetString(18394);
            for (int index = 0; index < points.Count; index++)
            {
                // Each vertex is written latitude first, then longitude, with invariant culture so
                // decimals always use a point. The separator goes only between vertices: three
                // points give fmt(p0), sep, fmt(p1), sep, fmt(p2).
                Body += string.Format(CultureInfo.InvariantCulture, ResourceStringTable.GetString(18403), points[index].Lat, points[index].Lng);
                if (index < points.Count - 1)
                {
                    Body += ResourceStringTable.GetString(18417);
                }
            }
            Body += ResourceStringTable.GetString(18419);

            List<List<KMLSinglePoint>> holes = polygon.Holes;
            // The holes section, with its leading line break, is added only when at least one hole
            // exists.
            if (holes == null || holes.Count <= 0)
            {
                return;
            }

            Body += Environment.NewLine;
            Body += ResourceStringTable.GetString(18429);
            for (int holeIndex = 0; holeIndex < holes.Count; holeIndex++)
            {
                List<KMLSinglePoint> holePoints = holes[holeIndex];
                // Holes are separated from each other by the same separator used between vertices,
                // and each hole is wrapped in its own opening and closing strings.
                if (holeIndex > 0)
                {
                    Body += ResourceStringTable.GetString(18417);
                }
                Body += ResourceStringTable.GetString(18427);
                for (int index = 0; index < holePoints.Count; index++)
                {
                    Body += string.Format(CultureInfo.InvariantCulture, ResourceStringTable.GetString(18403), holePoints[index].Lat, holePoints[index].Lng);
                    if (index < holePoints.Count - 1)
                    {
                        Body += ResourceStringTable.GetString(18417);
                    }
                }
                Body += ResourceStringTable.GetString(18419);
            }
        }

        internal override void WriteTo(Stream stream)
        {
            // An empty body means there is no data to write, so even the header and footer are
            // left out.
            if (Body.Length <= 0)
            {
                return;
            }
            // Each record is written in a fixed order: header, title line, body, then footer.
            stream.Write(Header, 0, Header.Length);
            // The title line is a fixed resource prefix followed by the trimmed Title, encoded in
            // the same code page as the header.
            byte[] bytes = Encoding.GetEncoding(1251).GetBytes(ResourceStringTable.GetString(18181) + Title + Environment.NewLine);
            stream.Write(bytes, 0, bytes.Length);
            bytes = Encoding.GetEncoding(1251).GetBytes(Body + Environment.NewLine);
            stream.Write(bytes, 0, bytes.Length);
            stream.Write(Footer, 0, Footer.Length);
        }
    }

    /// <summary>
    /// Запись точки с радиусом.
    /// </summary>
    private partial class ExportWriter : ExportWriterBase
    {
        internal ExportWriter(KMLPoint point)
        {
            Title = point.Name.Trim();
            // The point record keeps latitude, longitude and radius in one formatted body line,
            // using invariant culture as the polygon records do.
            Body = string.Format(CultureInfo.InvariantCulture, ResourceStringTable.GetString(18179), point.Lat, point.Lng, point.Radius);
        }
    }

    #endregion
}
