using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using GeoClasses;
using JallaDex;

/// <summary>
/// The map's route layer: while it is on, left clicks set the route's points (start, then the
/// next ones), a right click takes the last one back; the route between them is worked out on the
/// view's map when the map routes (a vector map with its road graph), and drawn with its points.
/// Written from its callers (the panel's route items and status, the viewer's menu and settings).
/// </summary>
internal class MapSettings : ShellHost
{
    /// <summary>The last route's length as the status shows it; empty until a route is worked out.</summary>
    internal static string LengthCaption = string.Empty;

    internal RouteMode RouteMode = RouteMode.Vectror;
    internal ModeValueHandler RouteStatusChanged;
    internal StatusHandler TextRequested;
    /// <summary>The width the route is drawn with.</summary>
    internal float RouteWidth = 4f;

    private readonly List<PointDouble> points = new List<PointDouble>();
    private RoutingPointDouble[] route;

    internal void AttachMenu(PopupMenu menu, Control host, BarManager manager)
    {
        ContextMenu = menu;
        HostControl = host;
        MenuBarManager = manager;
    }

    internal SettingsRouteLayer GetSettings() => new SettingsRouteLayer { widthRouteGeoFence = RouteWidth };

    internal override void SetSelection(object selection)
    {
        if (selection is SettingsRouteLayer settings && settings.widthRouteGeoFence > 0f)
            RouteWidth = settings.widthRouteGeoFence;
    }

    /// <summary>The route is worked out again on the next map (the points are kept).</summary>
    internal void Save()
    {
        route = null;
    }

    /// <summary>Another way of routing: the route is worked out again; true when the mode changed.</summary>
    internal bool SetRouteMode(RouteMode mode, MapViewport viewport)
    {
        if (RouteMode == mode)
            return false;
        RouteMode = mode;
        Calculate(viewport);
        return true;
    }

    internal override bool IsSelectable() => points.Count > 0;

    internal override bool HasChanges()
    {
        bool had = points.Count > 0;
        points.Clear();
        route = null;
        return had;
    }

    internal override bool OnMouseUp(MouseEventArgs args, MapViewport viewport)
    {
        if (!IsActive || !IsVisible || !DistanceMeasureTool.TakeClick(points, args, viewport))
            return false;
        Calculate(viewport);
        return true;
    }

    /// <summary>
    /// Works out the route through the points, leg by leg, on the view's map; a map that does not
    /// route gives none. The length and the time taken are told through RouteStatusChanged.
    /// </summary>
    private void Calculate(MapViewport viewport)
    {
        route = null;
        if (points.Count < 2 || !viewport.IsRoutingAvailable())
            return;
        Stopwatch watch = Stopwatch.StartNew();
        RouteStatusChanged?.Invoke(true, ChangeMode.RouteIsCalculating, 0.0, 0);
        List<RoutingPointDouble> legs = new List<RoutingPointDouble>();
        using (ProgressWorker worker = new ProgressWorker())
        {
            for (int i = 1; i < points.Count; i++)
            {
                RoutingPointDouble[] leg = viewport.GetRoutingPoints(viewport.GetLayerData(), points[i - 1].Longitude, points[i - 1].Latitude, points[i].Longitude, points[i].Latitude, worker);
                if (leg == null)
                {
                    legs = null;
                    break;
                }
                legs.AddRange(leg);
            }
        }
        route = legs?.ToArray();
        double length = 0.0;
        for (int i = 1; route != null && i < route.Length; i++)
            length += Mathematics.GetDistance(route[i - 1].Latitude, route[i - 1].Longitude, route[i].Latitude, route[i].Longitude);
        LengthCaption = route == null ? string.Empty : (length / 1000.0).ToString("0.##");
        TextRequested?.Invoke(LengthCaption);
        RouteStatusChanged?.Invoke(false, ChangeMode.RouteIsCalculating, watch.Elapsed.TotalMilliseconds, route == null ? 0 : 1);
    }

    internal override object ResolveValue(MapViewport viewport, object source, float value, bool flag)
    {
        if (!IsVisible || points.Count == 0)
            return null;
        return new Snapshot { Viewport = viewport, LayerData = source, Points = points.ToArray(), Route = route, Width = RouteWidth };
    }

    internal override void DrawOverlay(Graphics graphics, object target, Color color, ProgressWorker worker)
    {
        Snapshot snapshot = target as Snapshot;
        if (snapshot == null)
            return;
        PointDouble screen = new PointDouble();
        if (snapshot.Route != null && snapshot.Route.Length > 1)
        {
            PointF[] line = new PointF[snapshot.Route.Length];
            for (int i = 0; i < line.Length; i++)
            {
                snapshot.Viewport.DrawPoint(snapshot.Route[i].Latitude, snapshot.Route[i].Longitude, screen, snapshot.LayerData);
                line[i] = new PointF((float)screen.Longitude, (float)screen.Latitude);
            }
            using (Pen pen = new Pen(Color.FromArgb(180, Color.MediumBlue), snapshot.Width))
                graphics.DrawLines(pen, line);
        }
        using (SolidBrush brush = new SolidBrush(Color.MediumBlue))
        {
            for (int i = 0; i < snapshot.Points.Length; i++)
            {
                snapshot.Viewport.DrawPoint(snapshot.Points[i].Latitude, snapshot.Points[i].Longitude, screen, snapshot.LayerData);
                brush.Color = i == 0 ? Color.Green : (i == snapshot.Points.Length - 1 ? Color.Red : Color.MediumBlue);
                graphics.FillEllipse(brush, (float)screen.Longitude - 5f, (float)screen.Latitude - 5f, 10f, 10f);
            }
        }
    }

    private class Snapshot
    {
        internal MapViewport Viewport;
        internal object LayerData;
        internal PointDouble[] Points;
        internal RoutingPointDouble[] Route;
        internal float Width;
    }
}
