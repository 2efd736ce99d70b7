using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GeoClasses;
using JallaDex;

/// <summary>
/// The map's measuring tool: while it is on, each left click on the map adds a point, a right
/// click takes the last one back; the points are drawn as a line with the length of each leg and
/// the whole length is told through StatusCaptionChanged. Written from its callers (the panel's
/// ruler item, the viewer's unit labels and its status caption).
/// </summary>
internal class DistanceMeasureTool : ShellHost
{
    /// <summary>The unit captions: kilometres, metres and centimetres.</summary>
    internal string KilometreLabel = string.Empty;
    internal string TotalLabel = string.Empty;
    internal string MetreLabel = string.Empty;

    private readonly List<PointDouble> points = new List<PointDouble>();

    /// <summary>The measured points, in degrees (Latitude, Longitude).</summary>
    internal IList<PointDouble> Points => points;

    /// <summary>The length of the measured line in metres.</summary>
    internal double TotalLength()
    {
        double length = 0.0;
        for (int i = 1; i < points.Count; i++)
            length += Mathematics.GetDistance(points[i - 1].Latitude, points[i - 1].Longitude, points[i].Latitude, points[i].Longitude);
        return length;
    }

    /// <summary>The whole length as shown: kilometres from 1000 m, centimetres below a metre.</summary>
    internal string TotalText()
    {
        return FormatLength(TotalLength());
    }

    private string FormatLength(double metres)
    {
        if (metres >= 1000.0)
            return (metres / 1000.0).ToString("0.###") + " " + KilometreLabel;
        if (metres >= 1.0 || metres == 0.0)
            return Math.Round(metres).ToString("0") + " " + TotalLabel;
        return Math.Round(metres * 100.0).ToString("0") + " " + MetreLabel;
    }

    /// <summary>Switched on: the points measured before are shown again (true: redraw).</summary>
    internal override bool IsSelectable()
    {
        return points.Count > 0;
    }

    /// <summary>Switched off: the measured points go (true when there were any: redraw).</summary>
    internal override bool HasChanges()
    {
        bool had = points.Count > 0;
        points.Clear();
        return had;
    }

    internal override bool OnMouseUp(MouseEventArgs args, MapViewport viewport)
    {
        if (!IsActive || !IsVisible || !TakeClick(points, args, viewport))
            return false;
        StatusCaptionChanged?.Invoke(TotalText());
        return true;
    }

    /// <summary>
    /// A left click adds the map point under the mouse to the points, a right click takes the last
    /// one back; false for any other click (the measuring and the route layers place points so).
    /// </summary>
    internal static bool TakeClick(List<PointDouble> points, MouseEventArgs args, MapViewport viewport)
    {
        if (args.Button == MouseButtons.Left)
        {
            PointDouble point = new PointDouble();
            viewport.DrawRoutePoint(args.X, args.Y, point, viewport.GetLayerData());
            points.Add(point);
            return true;
        }
        if (args.Button == MouseButtons.Right && points.Count > 0)
        {
            points.RemoveAt(points.Count - 1);
            return true;
        }
        return false;
    }

    /// <summary>What a drawing pass needs: the view, its layer data and the points as they are now.</summary>
    internal override object ResolveValue(MapViewport viewport, object source, float value, bool flag)
    {
        if (!IsVisible || points.Count == 0)
            return null;
        return new Snapshot { Viewport = viewport, LayerData = source, Points = points.ToArray() };
    }

    internal override void DrawOverlay(Graphics graphics, object target, Color color, ProgressWorker worker)
    {
        Snapshot snapshot = target as Snapshot;
        if (snapshot == null)
            return;
        PointF[] screen = new PointF[snapshot.Points.Length];
        PointDouble projected = new PointDouble();
        for (int i = 0; i < screen.Length; i++)
        {
            snapshot.Viewport.DrawPoint(snapshot.Points[i].Latitude, snapshot.Points[i].Longitude, projected, snapshot.LayerData);
            screen[i] = new PointF((float)projected.Longitude, (float)projected.Latitude);
        }
        using (Pen pen = new Pen(Color.FromArgb(200, Color.DarkOrange), 3f) { LineJoin = LineJoin.Round })
        using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
        using (SolidBrush brush = new SolidBrush(Color.Black))
        using (SolidBrush back = new SolidBrush(Color.FromArgb(200, Color.White)))
        {
            if (screen.Length > 1)
                graphics.DrawLines(pen, screen);
            for (int i = 0; i < screen.Length; i++)
            {
                graphics.FillEllipse(back, screen[i].X - 4f, screen[i].Y - 4f, 8f, 8f);
                graphics.DrawEllipse(pen, screen[i].X - 4f, screen[i].Y - 4f, 8f, 8f);
                if (i == 0)
                    continue;
                double leg = Mathematics.GetDistance(snapshot.Points[i - 1].Latitude, snapshot.Points[i - 1].Longitude, snapshot.Points[i].Latitude, snapshot.Points[i].Longitude);
                string text = FormatLength(leg);
                SizeF size = graphics.MeasureString(text, font);
                float x = (screen[i - 1].X + screen[i].X) / 2f - size.Width / 2f;
                float y = (screen[i - 1].Y + screen[i].Y) / 2f - size.Height;
                graphics.FillRectangle(back, x, y, size.Width, size.Height);
                graphics.DrawString(text, font, brush, x, y);
            }
        }
    }

    private class Snapshot
    {
        internal MapViewport Viewport;
        internal object LayerData;
        internal PointDouble[] Points;
    }
}
