// The edit layer's files name the drawing resources without their owner.
global using OverlayResources = Overlay.OverlayResources;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GeoClasses;
using JallaDex;
using KML;


/// <summary>
/// One KML object (polygon, polyline or radius point) as drawn on the map: its vertices, their
/// bounding box, its colours from the style, and what the shapes share to draw their image, name
/// and segment lengths. Written from the shapes that derive from it (PolygonShape, PolylineItem,
/// RadiusPoint) and the edit layer that holds them.
/// </summary>
internal class Overlay
{
    internal KMLGeoObject GeoObject;
    internal KMLStyle Style;
    /// <summary>Set while the object is being edited: vertices, segment lengths and the origin link are drawn.</summary>
    internal bool HasContext;
    /// <summary>Drawn with a halo of the label colour (an object found by the search).</summary>
    internal bool IsSimplified;
    internal GeoClasses.IntermediateCoordinates[] IntermediateCoordinates = new GeoClasses.IntermediateCoordinates[0];
    internal PointF[] ScreenPoints = new PointF[0];
    internal PointF[] ScreenOutline = new PointF[0];
    internal double[] SegmentLengths;
    internal double MinLat, MinLng, MaxLat, MaxLng;
    internal double TotalLength;
    internal double Scale;
    /// <summary>The point the first and the last vertex are linked to while a new point is placed.</summary>
    internal PointDouble Origin;
    internal Guid[] ObjectIds;
    internal Color LineColor = Color.Blue;
    internal Color FillColor = Color.FromArgb(60, Color.Blue);
    internal Color LineTextColor = Color.Yellow;
    internal float LineWidth = 2f;
    /// <summary>The placement of the last background draw, read back by DrawSelected and DrawOverlay.</summary>
    internal Measurement State = new Measurement();
    private int imageWidth = 10;

    internal Overlay(KMLGeoObject geoObject, KMLStyle style, SequenceNumber sequence)
    {
        GeoObject = geoObject;
        HasContext = sequence != null;
        ApplyStyle(style);
        if (geoObject != null)
            ObjectIds = new[] { geoObject.ID };
    }

    internal Overlay(Overlay source, PointDouble origin) : this(source)
    {
        Origin = origin;
    }

    internal Overlay(Overlay source, KMLStyle style) : this(source)
    {
        ApplyStyle(style);
    }

    internal Overlay(Overlay source, string name) : this(source)
    {
        if (GeoObject != null)
            GeoObject.Name = name;
    }

    internal Overlay(Overlay source, SequenceNumber sequence) : this(source)
    {
        HasContext = sequence != null;
    }

    internal Overlay(Overlay source)
    {
        GeoObject = source.GeoObject;
        Style = source.Style;
        HasContext = source.HasContext;
        IsSimplified = source.IsSimplified;
        IntermediateCoordinates = (GeoClasses.IntermediateCoordinates[])source.IntermediateCoordinates.Clone();
        ScreenPoints = new PointF[IntermediateCoordinates.Length];
        ScreenOutline = new PointF[IntermediateCoordinates.Length];
        SegmentLengths = source.SegmentLengths;
        MinLat = source.MinLat; MinLng = source.MinLng; MaxLat = source.MaxLat; MaxLng = source.MaxLng;
        TotalLength = source.TotalLength;
        Scale = source.Scale;
        Origin = source.Origin;
        ObjectIds = source.ObjectIds;
        LineColor = source.LineColor; FillColor = source.FillColor; LineTextColor = source.LineTextColor;
        LineWidth = source.LineWidth;
    }

    private void ApplyStyle(KMLStyle style)
    {
        Style = style;
        if (style == null)
            return;
        LineColor = style.Line != null ? style.Line.Color : style.LineColor;
        FillColor = style.Fill != null ? style.Fill.Color : style.FillColor;
        LineWidth = style.Line != null ? (float)style.Line.Width : style.LineWidth;
        if (LineWidth <= 0f)
            LineWidth = 1f;
    }

    /// <summary>Polygons, polylines and points are drawn; any other object is not.</summary>
    internal static bool IsSupported(KMLGeoObject geoObject)
    {
        return geoObject is KMLPolygon || geoObject is KMLPolyline || geoObject is KMLPoint;
    }

    internal static Overlay Create(KMLGeoObject geoObject, KMLStyle style, SequenceNumber sequence)
    {
        if (geoObject is KMLPolygon)
            return new PolygonShape(geoObject, style, sequence);
        if (geoObject is KMLPolyline)
            return new PolylineItem(geoObject, style, sequence);
        if (geoObject is KMLPoint)
            return new RadiusPoint(geoObject, style, sequence);
        return null;
    }

    internal static Overlay Create(Overlay source, PointDouble origin)
    {
        if (source is PolygonShape) return new PolygonShape(source, origin);
        if (source is PolylineItem) return new PolylineItem(source, origin);
        return new RadiusPoint(source, origin);
    }

    internal static Overlay Create(Overlay source, KMLStyle style)
    {
        if (source is PolygonShape) return new PolygonShape(source, style);
        if (source is PolylineItem) return new PolylineItem(source, style);
        return new RadiusPoint(source, style);
    }

    internal static Overlay Create(Overlay source, string name)
    {
        if (source is PolygonShape) return new PolygonShape(source, name);
        if (source is PolylineItem) return new PolylineItem(source, name);
        return new RadiusPoint(source, name);
    }

    internal static Overlay Create(Overlay source, SequenceNumber sequence)
    {
        if (source is PolygonShape) return new PolygonShape(source, sequence);
        if (source is PolylineItem) return new PolylineItem(source, sequence);
        return new RadiusPoint(source, sequence);
    }

    internal static Overlay Create(Overlay source)
    {
        if (source is PolygonShape) return new PolygonShape(source);
        if (source is PolylineItem) return new PolylineItem(source);
        return new RadiusPoint(source);
    }

    /// <summary>
    /// Takes the vertices of a polygon or polyline with their bounding box; while editing, the
    /// length of each segment too (a polygon's ring is closed by one more segment).
    /// </summary>
    protected void LoadPoints(KMLMultipointObject source)
    {
        int count = source != null && source.Points != null ? source.Points.Count : 0;
        IntermediateCoordinates = new GeoClasses.IntermediateCoordinates[count];
        ScreenPoints = new PointF[count];
        ScreenOutline = new PointF[count];
        MinLat = MinLng = double.MaxValue;
        MaxLat = MaxLng = double.MinValue;
        for (int i = 0; i < count; i++)
        {
            KMLSinglePoint point = source.Points[i];
            IntermediateCoordinates[i].SetIntermediateCoordinates(point.Lat, point.Lng);
            MinLat = Math.Min(MinLat, point.Lat);
            MinLng = Math.Min(MinLng, point.Lng);
            MaxLat = Math.Max(MaxLat, point.Lat);
            MaxLng = Math.Max(MaxLng, point.Lng);
        }
        if (count == 0)
            MinLat = MinLng = MaxLat = MaxLng = 0.0;
        if (!HasContext)
            return;
        bool closed = source is KMLPolygon && count > 2;
        SegmentLengths = count > 1 ? new double[closed ? count : count - 1] : null;
        TotalLength = 0.0;
        for (int i = 0; SegmentLengths != null && i < SegmentLengths.Length; i++)
        {
            GeoClasses.IntermediateCoordinates from = IntermediateCoordinates[i];
            GeoClasses.IntermediateCoordinates to = IntermediateCoordinates[(i + 1) % count];
            SegmentLengths[i] = Mathematics.GetDistance(from.Latitude, from.Longitude, to.Latitude, to.Longitude);
            TotalLength += SegmentLengths[i];
        }
    }

    internal virtual Measurement Render(Graphics graphics, MapViewport viewport, object context, OverlayResources resources, ProgressWorker worker)
    {
        return worker == null ? new Measurement() : State;
    }

    internal virtual bool HitTest(double x, double y, MapViewport viewport, object context, OverlayResources resources) => false;

    internal virtual bool HitTest(PointDouble first, PointDouble second, MapViewport viewport, object context, OverlayResources resources) => false;

    internal virtual RouteSegmentSet CreateHandle(double x, double y, MapViewport viewport, object context) => null;

    internal virtual RouteSegmentSet CreateHandle(int x1, int y1, int x2, int y2, MapViewport viewport, object context) => null;

    internal virtual bool IsVisible(MapViewport viewport, object context, OverlayResources resources) => false;

    internal virtual bool IsContainedBy(Overlay other) => false;

    /// <summary>Marks the vertices the segments name as selected or not.</summary>
    internal virtual void ApplySegments(RouteSegmentSet selection, bool selected)
    {
        foreach (RouteSegment segment in selection.Segments)
        {
            if (segment.Id < IntermediateCoordinates.Length)
                IntermediateCoordinates[segment.Id].IsSelect = selected;
        }
    }

    /// <summary>The two bounding boxes overlap.</summary>
    internal virtual bool IsBoundsDisjoint(Overlay other) => Intersects(other);

    internal bool Intersects(Overlay other)
    {
        return MinLat <= other.MaxLat && other.MinLat <= MaxLat && MinLng <= other.MaxLng && other.MinLng <= MaxLng;
    }

    /// <summary>A shape not drawn in this pass shows neither its image nor its name.</summary>
    internal void ClearRenderFlag(ProgressWorker worker)
    {
        if (worker != null)
            State.IsVisible = false;
    }

    /// <summary>
    /// The object's image (the first of the check point's pictures) is shown when the images are
    /// switched on; its width is the icon size the shapes measure against.
    /// </summary>
    protected bool TryGetImageWidth(ref int width, OverlayResources resources)
    {
        Image image = GetImage();
        if (image == null || !resources.ShowOutline)
            return false;
        width = imageWidth = image.Width;
        return true;
    }

    private Image GetImage()
    {
        GeoPointState state = GeoObject != null ? GeoObject.Tag as GeoPointState : null;
        if (state == null || state.Images == null || state.Images.Length == 0)
            return null;
        return state.Images[0].image;
    }

    /// <summary>The point (x, y) lies on the image centred at (centerX, centerY).</summary>
    protected bool ContainsPoint(double centerX, double centerY, double x, double y)
    {
        double half = imageWidth / 2.0;
        return Math.Abs(x - centerX) <= half && Math.Abs(y - centerY) <= half;
    }

    /// <summary>Draws the object's image where the last draw placed it.</summary>
    internal void DrawSelected(Graphics graphics, Measurement measurement, OverlayResources resources, ProgressWorker worker)
    {
        Measurement placed = measurement ?? State;
        Image image = GetImage();
        if (!placed.IsVisible || !placed.IsEnabled || image == null)
            return;
        int size = placed.Count;
        lock (image)
            graphics.DrawImage(image, (float)(placed.Width - size / 2.0), (float)(placed.Height - size / 2.0), size, size);
    }

    /// <summary>
    /// Draws the object's name beside its image, as the name mode says: always, only while the
    /// object is placed big enough to be drawn as a shape, or never.
    /// </summary>
    internal void DrawOverlay(Graphics graphics, Measurement measurement, OverlayResources resources, ProgressWorker worker)
    {
        Measurement placed = measurement ?? State;
        if (!placed.IsVisible || GeoObject == null || string.IsNullOrEmpty(GeoObject.Name))
            return;
        if (resources.NameStatus == GeoFenceNameStatus.Never || (resources.NameStatus == GeoFenceNameStatus.IfPlaced && !placed.IsActive))
            return;
        SizeF size = graphics.MeasureString(GeoObject.Name, resources.LegendFont);
        float x = (float)placed.Width - size.Width / 2f;
        float y = (float)placed.Height + placed.Count / 2f;
        resources.SharedBrush.Color = Color.FromArgb(200, Color.White);
        graphics.FillRectangle(resources.SharedBrush, x, y, size.Width, size.Height);
        resources.SharedBrush.Color = LineColor;
        graphics.DrawString(GeoObject.Name, resources.LegendFont, resources.SharedBrush, x, y);
    }

    /// <summary>
    /// Writes each segment's length at its middle; returns true when the worker asked to stop.
    /// A polygon's ring (closed) has one more segment than vertices minus one.
    /// </summary>
    protected bool DrawSegments(Graphics graphics, PointF[] points, double[] lengths, OverlayResources resources, int left, int top, int right, int bottom, ProgressWorker worker, bool above)
    {
        if (points == null || lengths == null)
            return false;
        for (int i = 0; i < lengths.Length; i++)
        {
            if (i % 10 == 0 && worker != null && worker.PollCancellation())
                return true;
            PointF from = points[i];
            PointF to = points[(i + 1) % points.Length];
            DrawSegmentLabel(graphics, resources, lengths[i], from.X, from.Y, to.X, to.Y, above, left, top, right, bottom);
        }
        return false;
    }

    /// <summary>Writes a length (metres, kilometres from 1000 m) at the middle of a segment in view.</summary>
    protected void DrawSegmentLabel(Graphics graphics, OverlayResources resources, double distance, float x1, float y1, float x2, float y2, bool above, int left, int top, int right, int bottom)
    {
        float x = (x1 + x2) / 2f;
        float y = (y1 + y2) / 2f;
        if (x < left || x > right || y < top || y > bottom)
            return;
        string text = distance >= 1000.0
            ? (distance / 1000.0).ToString("0.##") + " " + resources.KilometersUnit
            : Math.Round(distance).ToString() + " " + resources.MetersUnit;
        SizeF size = graphics.MeasureString(text, resources.LegendFont);
        if (above)
            y -= size.Height;
        resources.SharedBrush.Color = resources.LegendTextColor;
        graphics.DrawString(text, resources.LegendFont, resources.SharedBrush, x - size.Width / 2f, y);
    }

    /// <summary>
    /// What the shapes draw with, made once for a pass over a picture of the given size: the clip
    /// box (the picture widened by the margin), pens, brushes, vertex images, the legend font, the
    /// edit layer's switches and scratch points the projections are written into.
    /// </summary>
    internal class OverlayResources
    {
        internal int ClipLeft, ClipTop, ClipRight, ClipBottom;
        internal GeoFenceNameStatus NameStatus;
        /// <summary>The images of the objects are shown.</summary>
        internal bool Closed;
        /// <summary>A polyline's buffer is previewed as the polygon it would become.</summary>
        internal bool Filled;
        /// <summary>The names are drawn.</summary>
        internal bool Hidden;
        /// <summary>The segment lengths (and a point's radius) are written.</summary>
        internal bool Dirty;
        /// <summary>The edited shape's edge lengths are written.</summary>
        internal bool Selected;
        /// <summary>The edited circle's radius is written.</summary>
        internal bool Snapped;
        internal string Title = string.Empty;
        internal string Label = string.Empty;
        internal Color BackColor;
        internal Color LegendTextColor = Color.Black;
        internal Font LegendFont = new Font(FontFamily.GenericSansSerif, 8f);
        internal Pen LinePen = new Pen(Color.Blue);
        internal Pen BorderPen = new Pen(Color.Black);
        internal Pen ExteriorPen = new Pen(Color.Blue) { StartCap = LineCap.Round, EndCap = LineCap.Round, LineJoin = LineJoin.Round };
        internal SolidBrush FillBrush = new SolidBrush(Color.Blue);
        internal SolidBrush SharedBrush = new SolidBrush(Color.Black);
        internal Bitmap Marker = MakeMarker(Color.White, Color.Blue);
        internal Bitmap SelectedMarker = MakeMarker(Color.Red, Color.DarkRed);
        internal PointDouble MinPoint = new PointDouble(), MaxPoint = new PointDouble();
        internal PointDouble TempPoint1 = new PointDouble(), TempPoint2 = new PointDouble(), TempPoint3 = new PointDouble();

        internal OverlayResources(int left, int top, int width, int height, float margin)
        {
            int extra = (int)Math.Ceiling(margin);
            ClipLeft = left - extra;
            ClipTop = top - extra;
            ClipRight = left + width + extra;
            ClipBottom = top + height + extra;
        }

        internal bool ShowOutline { get => Closed; set => Closed = value; }
        internal bool UseInnerExterior => Filled;
        internal bool DrawSmallObjects => Hidden;
        internal bool ShowLabels => Dirty || Selected;
        internal bool ShowDistances => Dirty || Selected;
        internal bool ShowRadius => Dirty || Snapped;
        internal string KilometersUnit => Title;
        internal string MetersUnit => Label;
        internal Bitmap NodeImage => Marker;
        internal Bitmap SelectedNodeImage => SelectedMarker;
        internal Bitmap PointImage => Marker;
        internal Bitmap SelectedPointImage => SelectedMarker;
        internal PointDouble FirstPoint => MinPoint;
        internal PointDouble SecondPoint => MaxPoint;
        internal int ClipMinX => ClipLeft;
        internal int ClipMinY => ClipTop;
        internal int ClipMaxX => ClipRight;
        internal int ClipMaxY => ClipBottom;
        internal double ViewLeft => ClipLeft;
        internal double ViewTop => ClipTop;
        internal double ViewRight => ClipRight;
        internal double ViewBottom => ClipBottom;

        /// <summary>A vertex handle: a 16-pixel square ringed in the edge colour.</summary>
        private static Bitmap MakeMarker(Color fill, Color edge)
        {
            Bitmap bitmap = new Bitmap(16, 16);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (Brush brush = new SolidBrush(fill))
            using (Pen pen = new Pen(edge, 2f))
            {
                graphics.FillRectangle(brush, 4, 4, 8, 8);
                graphics.DrawRectangle(pen, 4, 4, 8, 8);
            }
            return bitmap;
        }
    }
}
