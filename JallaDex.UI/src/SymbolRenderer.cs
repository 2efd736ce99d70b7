using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

/// <summary>
/// Draws the map's vehicle symbols: the vehicle's shape (one of SymbolSets) turned to its heading, the trail markers
/// (Renderers), the position dot, and the arrow at the map's edge pointing to a vehicle out of view; also gives the
/// shapes' outlines and label points for hit tests. Sizes are in pixels: UnitLength is a symbol's half-length at
/// scale 1. Angles are degrees clockwise from north (up).
/// </summary>
internal class SymbolRenderer
{
    /// <summary>Draws a symbol turned by the angle at a point in a colour.</summary>
    internal delegate void SymbolDraw(double angle, double x, double y, Color color);

    internal const double UnitLength = 8.0;
    internal static readonly double SymbolDiagonal = UnitLength * Math.Sqrt(2.0);

    /// <summary>The vehicle shapes, nose up, in units of UnitLength.</summary>
    internal static readonly PointF[][] SymbolSets =
    {
        new[] { new PointF(0f, -1f), new PointF(0.7f, 1f), new PointF(0f, 0.5f), new PointF(-0.7f, 1f) },
        new[] { new PointF(0f, -1f), new PointF(0.8f, 1f), new PointF(-0.8f, 1f) },
        new[] { new PointF(0f, -1f), new PointF(0.7f, 0f), new PointF(0f, 1f), new PointF(-0.7f, 0f) },
        new[] { new PointF(0f, -1f), new PointF(0.6f, -0.4f), new PointF(0.6f, 1f), new PointF(-0.6f, 1f), new PointF(-0.6f, -0.4f) }
    };

    /// <summary>The edge arrow, pointing up, in units of UnitLength (8 points).</summary>
    private static readonly PointF[] EdgeArrow =
    {
        new PointF(0f, -1f), new PointF(0.8f, -0.2f), new PointF(0.3f, -0.2f), new PointF(0.3f, 1f),
        new PointF(-0.3f, 1f), new PointF(-0.3f, -0.2f), new PointF(-0.8f, -0.2f), new PointF(0f, -1f)
    };

    internal Graphics Canvas;
    internal int Width;
    internal int Height;
    internal float Scale = 1f;

    /// <summary>The trail markers: circle, square, triangle, diamond.</summary>
    internal readonly SymbolDraw[] Renderers;
    /// <summary>The trail marker SelectRenderer chose.</summary>
    internal SymbolDraw ActiveRenderer;
    /// <summary>Draws the vehicle shape SelectPaths chose.</summary>
    internal readonly SymbolDraw QuaternaryRenderer;
    /// <summary>Draws the position dot.</summary>
    internal readonly SymbolDraw QuinaryRenderer;

    private PointF[] paths = SymbolSets[0];

    internal SymbolRenderer(Graphics canvas)
        : this(canvas, 1f, 0, 0)
    {
    }

    internal SymbolRenderer(Graphics canvas, float scale, int width, int height)
    {
        Canvas = canvas;
        Scale = scale;
        Width = width;
        Height = height;
        Renderers = new SymbolDraw[] { DrawCircle, DrawSquare, DrawTriangle, DrawDiamond };
        ActiveRenderer = Renderers[0];
        QuaternaryRenderer = DrawVehicle;
        QuinaryRenderer = DrawCircle;
    }

    /// <summary>Half a symbol's length in pixels at the current scale.</summary>
    internal float ScaledOffset => (float)(UnitLength * Scale);

    /// <summary>A symbol's full length in pixels at the current scale.</summary>
    internal float ScaledOffsetWidth => 2f * ScaledOffset;

    /// <summary>A symbol's diagonal in pixels at the current scale (how far a turned symbol reaches).</summary>
    internal float SymbolExtent => (float)(SymbolDiagonal * Scale);

    /// <summary>Half a symbol's length (ScaledOffset) under the name the car layer reads it by.</summary>
    internal float ScaledSize => ScaledOffset;

    /// <summary>The radii of a track marker's ring and of its centre, set from the track pen's width.</summary>
    internal float OuterRadius;
    internal float InnerRadius;

    internal void SetScale(float scale)
    {
        Scale = scale;
    }

    /// <summary>Chooses the trail marker (an index out of range takes the first).</summary>
    internal void SelectRenderer(int index)
    {
        ActiveRenderer = Renderers[index >= 0 && index < Renderers.Length ? index : 0];
    }

    /// <summary>Chooses the vehicle shape (an index out of range takes the first).</summary>
    internal void SelectPaths(int index)
    {
        paths = SymbolSets[index >= 0 && index < SymbolSets.Length ? index : 0];
    }

    /// <summary>The unit points turned by the angle, scaled and moved to the point.</summary>
    private void Place(PointF[] unit, PointF[] target, double angle, double x, double y)
    {
        double radians = angle * Math.PI / 180.0;
        double cos = Math.Cos(radians), sin = Math.Sin(radians), size = ScaledOffset;
        for (int i = 0; i < target.Length && i < unit.Length; i++)
            target[i] = new PointF((float)(x + (unit[i].X * cos - unit[i].Y * sin) * size), (float)(y + (unit[i].X * sin + unit[i].Y * cos) * size));
    }

    private void Fill(PointF[] unit, double angle, double x, double y, Color color)
    {
        if (Canvas == null)
            return;
        PointF[] points = new PointF[unit.Length];
        Place(unit, points, angle, x, y);
        using (SolidBrush brush = new SolidBrush(color))
            Canvas.FillPolygon(brush, points);
        using (Pen pen = new Pen(ControlPaint.Dark(color)))
            Canvas.DrawPolygon(pen, points);
    }

    private void DrawVehicle(double angle, double x, double y, Color color) => Fill(paths, angle, x, y, color);

    private void DrawSquare(double angle, double x, double y, Color color) =>
        Fill(new[] { new PointF(-0.5f, -0.5f), new PointF(0.5f, -0.5f), new PointF(0.5f, 0.5f), new PointF(-0.5f, 0.5f) }, angle, x, y, color);

    private void DrawTriangle(double angle, double x, double y, Color color) =>
        Fill(new[] { new PointF(0f, -0.6f), new PointF(0.5f, 0.4f), new PointF(-0.5f, 0.4f) }, angle, x, y, color);

    private void DrawDiamond(double angle, double x, double y, Color color) =>
        Fill(new[] { new PointF(0f, -0.6f), new PointF(0.5f, 0f), new PointF(0f, 0.6f), new PointF(-0.5f, 0f) }, angle, x, y, color);

    private void DrawCircle(double angle, double x, double y, Color color)
    {
        if (Canvas == null)
            return;
        float radius = ScaledOffset / 2f;
        using (SolidBrush brush = new SolidBrush(color))
            Canvas.FillEllipse(brush, (float)x - radius, (float)y - radius, 2f * radius, 2f * radius);
    }

    /// <summary>The four corners of the vehicle symbol's square turned to its heading (its hit area).</summary>
    internal void PolygonDrawer(PointF[] polygon, double angle, double x, double y)
    {
        Place(new[] { new PointF(-1f, -1f), new PointF(1f, -1f), new PointF(1f, 1f), new PointF(-1f, 1f) }, polygon, angle, x, y);
    }

    /// <summary>Where a vehicle's label goes: beside its symbol, to the upper right.</summary>
    internal PointF ShapeMapper(double angle, double x, double y)
    {
        return new PointF((float)(x + ScaledOffset), (float)(y - ScaledOffset));
    }

    /// <summary>The outline of the edge arrow turned to the vehicle's direction (8 points).</summary>
    internal void OutlineDrawer(PointF[] outline, double angle, double x, double y)
    {
        Place(EdgeArrow, outline, angle, x, y);
    }

    /// <summary>Where the edge arrow's label goes: at its tail.</summary>
    internal PointF ArcMapper(double angle, double x, double y)
    {
        PointF[] tail = new PointF[1];
        Place(new[] { new PointF(0f, 1f) }, tail, angle, x, y);
        return tail[0];
    }

    internal void Flush()
    {
        Canvas?.Flush();
    }
}
