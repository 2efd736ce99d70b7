using System;
using System.Drawing;
using AGInterfaces;
using GeoClasses;
using JallaDex.UI;

// The track layer's drawing steps DrawRoute calls and no file holds, written from their calls and
// from what LayerSlice, CircleSet and DrawContext keep.
internal sealed partial class TrackMapLayer : ShellHost
{
    /// <summary>
    /// Projects the track's points into the view: slice 0 holds the first point, slice i the line
    /// from point i - 1 to point i (visible when its box meets the view). Null when cancelled.
    /// </summary>
    private LayerSlice[] BuildTrackPoints(TrackPoint[] trackPoints, IntermediateCoordinates[] coordinates,
        LayerSlice[] slices, ProgressWorker worker, DrawContext context)
    {
        if (slices == null || slices.Length != coordinates.Length)
            slices = new LayerSlice[coordinates.Length];
        PointDouble screen = context.Anchor;
        float prevX = 0f, prevY = 0f, offset = 0f;
        for (int i = 0; i < coordinates.Length; i++)
        {
            if (i % 10 == 0 && worker != null && worker.PollCancellation())
                return null;
            context.Projector.DrawIntermediatePoint(coordinates[i], screen, context.LockObject);
            float x = (float)screen.Longitude, y = (float)screen.Latitude;
            bool isFinal = i == coordinates.Length - 1;
            if (i == 0)
                slices[i].SetPosition(x, y, isFinal);
            else
            {
                offset = slices[i].CalculateSegment(x, y, prevX, prevY, offset);
                bool visible = Math.Max(x, prevX) >= context.MinLongitude && Math.Min(x, prevX) <= context.MaxLongitude
                    && Math.Max(y, prevY) >= context.MinLatitude && Math.Min(y, prevY) <= context.Height;
                if (visible)
                    slices[i].SetPosition(x, y, prevX, prevY, isFinal);
                else
                    slices[i].SetPosition(x, y, isFinal);
            }
            prevX = x;
            prevY = y;
        }
        return slices;
    }

    /// <summary>Draws each circle group's circles as rings of their colour.</summary>
    private void DrawMarkers(CircleSet[] circles, ProgressWorker worker, DrawContext context)
    {
        if (circles == null)
            return;
        using (Pen pen = new Pen(Color.Black, 2f))
            foreach (CircleSet set in circles)
            {
                if (set?.Circles == null)
                    continue;
                if (worker != null && worker.PollCancellation())
                    return;
                pen.Color = set.Color;
                foreach (CircleGeometry circle in set.Circles)
                {
                    context.Projector.DrawIntermediatePoint(circle.Center, context.Anchor, context.LockObject);
                    context.Projector.DrawIntermediatePoint(circle.EastEdge, context.EndPoint, context.LockObject);
                    double dx = context.EndPoint.Longitude - context.Anchor.Longitude, dy = context.EndPoint.Latitude - context.Anchor.Latitude;
                    float radius = (float)Math.Sqrt(dx * dx + dy * dy);
                    context.Canvas.DrawEllipse(pen, (float)context.Anchor.Longitude - radius, (float)context.Anchor.Latitude - radius, 2f * radius, 2f * radius);
                }
            }
    }

    /// <summary>Draws the given line (a route laid over the track) through its points.</summary>
    private void DrawPolyline(Coordinates[] polyline, ProgressWorker worker, DrawContext context)
    {
        if (polyline == null || polyline.Length < 2)
            return;
        PointF[] points = new PointF[polyline.Length];
        for (int i = 0; i < polyline.Length; i++)
        {
            if (i % 10 == 0 && worker != null && worker.PollCancellation())
                return;
            context.Projector.DrawPoint(polyline[i].latitude, polyline[i].longitude, context.Anchor, context.LockObject);
            points[i] = new PointF((float)context.Anchor.Longitude, (float)context.Anchor.Latitude);
        }
        using (Pen pen = new Pen(Color.Blue, context.LineWidth))
            context.Canvas.DrawLines(pen, points);
    }

    /// <summary>Draws the part of a long line that lies in the view (GDI+ draws far points badly).</summary>
    private void DrawClippedLine(Pen pen, DrawContext context, PointF from, PointF to)
    {
        double t0 = 0d, t1 = 1d, dx = to.X - from.X, dy = to.Y - from.Y;
        double[] p = { -dx, dx, -dy, dy };
        double[] q = { from.X - context.MinLongitude, context.MaxLongitude - from.X, from.Y - context.MinLatitude, context.Height - from.Y };
        for (int i = 0; i < 4; i++)
        {
            if (p[i] == 0d)
            {
                if (q[i] < 0d)
                    return;
                continue;
            }
            double t = q[i] / p[i];
            if (p[i] < 0d)
                t0 = Math.Max(t0, t);
            else
                t1 = Math.Min(t1, t);
        }
        if (t0 > t1)
            return;
        context.Canvas.DrawLine(pen, (float)(from.X + t0 * dx), (float)(from.Y + t0 * dy), (float)(from.X + t1 * dx), (float)(from.Y + t1 * dy));
    }

    /// <summary>
    /// Draws the direction marker at every 150 pixels of track the slice runs through (the repeat
    /// CalculateSegment counts), turned to the line's heading.
    /// </summary>
    private void ProcessTrackSegment(LayerSlice slice, Color color, DrawContext context)
    {
        if (!slice.IsVisible || slice.Distance <= 0f)
            return;
        double angle = Math.Atan2(slice.DeltaY, slice.DeltaX) * 180d / Math.PI + 90d;
        int first = (int)(slice.Time / 150f) + 1;
        for (int step = first; step <= slice.Segment; step++)
        {
            float along = step * 150f - slice.Time;
            float x = slice.Speed + along * slice.CosAngle, y = slice.Altitude - along * slice.SinAngle;
            context.Context.ActiveRenderer(angle, x, y, color);
        }
    }
}
