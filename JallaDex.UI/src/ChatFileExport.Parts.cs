using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DevExpress.XtraBars;
using AGInterfaces;
using JallaDex;
using JallaDex.UI;
using KML;

// Members the geofence layer's own parts and the viewer call and no file holds, written from their calls.
internal partial class ChatFileExport
{
    // The panel and the viewer set and read the layer's switches under other names.
    internal bool Visible { get => IsVisible; set => IsVisible = value; }
    internal bool IsEnabledImage { get => ShowOutline; set => ShowOutline = value; }
    internal ModeViewGeoFence ModeViewGeoFence { get => FenceViewMode; set => FenceViewMode = value; }
    internal SettingsChpLayer GetSettings() => GetSelection() as SettingsChpLayer;

    /// <summary>Lines are drawn whole however short their segments (no drawing shortcut).</summary>
    internal bool DisableOptimalDrawing;
    /// <summary>The size of the font the geofence names are written in.</summary>
    internal int NameFontSize = 8;

    /// <summary>The context menu the layer shows on a right click, on its host control.</summary>
    internal void AttachMenu(PopupMenu menu, System.Windows.Forms.Control host, BarManager manager)
    {
        ContextMenu = menu;
        HostControl = host;
        MenuBarManager = manager;
    }

    /// <summary>The geofences' labels (the segment lengths) are shown.</summary>
    internal void SetShowLabels(bool value)
    {
        ShowLabels = value;
        if (Features != null)
            Features();
    }

    /// <summary>The geofences' names are shown.</summary>
    internal void SetShowLegend(bool value)
    {
        IsHighlighted = value;
        if (Features != null)
            Features();
    }

    /// <summary>A shape is being drawn (Escape takes it back).</summary>
    internal bool IsDrawing()
    {
        return Engine != null && Engine.editMode == JallaDex.ChpEditMode.Create && Engine.GetItemCount() != 0;
    }

    /// <summary>The selected polygons and lines checked (the editor's ValidateGeometry); null when nothing is edited.</summary>
    internal ItemGroup CheckSelected() => Engine?.ValidateGeometry();

    /// <summary>Some object of the layer's document has the name.</summary>
    internal bool IsNameUsed(string name)
    {
        if (kmlFile == null || string.IsNullOrEmpty(name))
            return false;
        return kmlFile.Items.Any(item => item != null && item.Name == name);
    }

    /// <summary>
    /// For each kind of new object (polygon, line, circle) the first number from the counter on
    /// whose default name (the kind's name and the number) no object has yet.
    /// </summary>
    internal void SetNameCounters(string[] names, int[] counters)
    {
        if (names == null || counters == null)
            return;
        for (int mode = 0; mode < counters.Length && mode < names.Length; mode++)
        {
            while (IsNameUsed(names[mode] + ResourceStringTable.GetString(18870) + counters[mode].ToString()))
                counters[mode]++;
        }
    }

    /// <summary>A new object of the layer under the name, drawn in the style.</summary>
    internal void CreateObject(KMLGeoObject layer, string name, KMLStyle style)
    {
        AddObject(layer, name, style, true);
    }

    /// <summary>Writes the selected polygon or line to a file of its own.</summary>
    internal bool SaveObjects(string path)
    {
        if (Engine == null || Engine.GetSingleItemIndex() == -1)
            return false;
        KMLGeoObject geoObject = Engine.SelectedGeoObject;
        if (geoObject is KMLPolygon polygon)
            return PolygonShape.ExportPolygon(path, polygon, Engine.SelectedStyle);
        if (geoObject is KMLPolyline polyline)
            return PolylineItem.ExportToFile(path, polyline, Engine.SelectedStyle);
        return false;
    }

    /// <summary>Writes every object of the layer's document (the zipped KML).</summary>
    internal bool SaveAllObjects(string path)
    {
        return ExportKml(path);
    }

    /// <summary>Writes the layer's objects as a text map (their geometry records).</summary>
    internal bool SaveParameters(string path)
    {
        if (kmlFile == null)
            return false;
        using (MemoryStream stream = ExportGeometryStream(kmlFile.Items))
        {
            if (stream == null)
                return false;
            File.WriteAllBytes(path, stream.ToArray());
        }
        return true;
    }

    /// <summary>The first object of a KML file with its style; null when the file holds none.</summary>
    internal KMLGeoObjectKMLStyle LoadGeoObjectFromFile(string path)
    {
        ExportRequest request = OpenKmlFile(path, false);
        if (request == null || request.KmlDocument == null)
            return null;
        KMLFile file = request.KmlDocument;
        KMLGeoObject geoObject = file.Items.OfType<KMLGeoObject>().FirstOrDefault();
        if (geoObject == null)
            return null;
        return new KMLGeoObjectKMLStyle(geoObject, file[geoObject.StyleID] ?? new KMLStyle(LastLineColor, InvalidColor, LastLineWidth));
    }

    /// <summary>The geofence with the id is drawn in the view as it is now.</summary>
    internal bool IsActiveItem(Guid id, MapViewport viewport)
    {
        if (Features2 == null || !IsVisible)
            return false;
        OverlayResources resources = new OverlayResources(0, 0, viewport.ViewWidth, viewport.ViewHeight, HitRadius);
        object layerData = viewport.GetLayerData();
        foreach (Overlay overlay in Features2)
        {
            if (overlay != null && overlay.GeoObject != null && overlay.GeoObject.ID == id)
                return overlay.IsVisible(viewport, layerData, resources);
        }
        return false;
    }

    /// <summary>Vertices of the edited shape are framed (selected) now.</summary>
    private bool HasSelectedVertex()
    {
        return Engine != null && Engine.activeSketch != null && Engine.GetSingleItemIndex() != -1;
    }

    /// <summary>Removes the framed vertices of the edited shape (Delete).</summary>
    private bool DeleteSelectedVertex(bool notify)
    {
        int index = Engine.GetSingleItemIndex();
        if (!Engine.TryRemoveVertex(index))
            return false;
        Features2[index] = Overlay.Create(Engine.SelectedGeoObject, Engine.SelectedStyle, new SequenceNumber(ContextId));
        if (AreaHatch != null)
            AreaHatch.Invoke(Engine.ComputeMeasure(Engine.SelectedGeoObject, Shell));
        if (BusyChanged2 != null)
            BusyChanged2.Invoke(Engine.IsModified());
        if (Features != null && notify)
            Features();
        return true;
    }

    /// <summary>Selects every shape of the layer for editing (Ctrl+A).</summary>
    private bool TryCommit(bool notify)
    {
        if (Engine == null || Features2 == null || Features2.Length == 0)
            return false;
        if (!DeleteSelectedVertices())
            return false;
        RunEditLoop();
        if (Features != null && notify)
            Features();
        return true;
    }

    /// <summary>Takes back the last point placed on the shape being drawn (Backspace).</summary>
    private bool RemoveLastVertex(bool notify)
    {
        if (Engine == null || Engine.editMode != JallaDex.ChpEditMode.Create)
            return false;
        int index = Engine.GetSingleItemIndex();
        if (index == -1 || !Engine.IsReady())
            return false;
        Features2[index] = Overlay.Create(Engine.SelectedGeoObject, Engine.SelectedStyle, new SequenceNumber(ContextId));
        if (BusyChanged2 != null)
            BusyChanged2.Invoke(Engine.IsModified());
        if (Features != null && notify)
            Features();
        return true;
    }

    /// <summary>An edit is under way that Escape can take back.</summary>
    private bool CanCancelEdit()
    {
        return Engine != null && Engine.GetItemCount() != 0;
    }

    /// <summary>
    /// Which geofences are shown: for each property table the layer was handed, the geofences its
    /// entry in force at the last update names, with whether the table is ticked (all of the
    /// table's geofences shown, or only the current one). No tables: every geofence is shown.
    /// Returns whether the set changed.
    /// </summary>
    private bool UpdatePropertyCache()
    {
        FenceSegment[] rows = null;
        if (PropertyFlags != null)
        {
            List<FenceSegment> list = new List<FenceSegment>();
            foreach (KeyValuePair<PropertyTable, bool> flag in PropertyFlags)
            {
                PropertyTableItem entry = EntryAt(flag.Key, LastUpdate);
                Guid[] ids = entry == null ? null : entry.value as Guid[] ?? (entry.value is Guid id ? new[] { id } : null);
                if (ids != null)
                    list.Add(new FenceSegment { Ids = ids, IsSelected = flag.Value });
            }
            rows = list.ToArray();
        }
        bool changed = !SameRows(rows, CachedRows);
        CachedRows = rows;
        return changed;
    }

    private static PropertyTableItem EntryAt(PropertyTable table, DateTime time)
    {
        PropertyTableItem found = null;
        foreach (PropertyTableItem item in table.Entries)
        {
            if ((item.startDT == null || item.startDT <= time) && (item.endDT == null || time < item.endDT))
                found = item;
        }
        return found;
    }

    private static bool SameRows(FenceSegment[] a, FenceSegment[] b)
    {
        if (a == null || b == null)
            return a == b;
        if (a.Length != b.Length)
            return false;
        for (int i = 0; i < a.Length; i++)
        {
            if (a[i].IsSelected != b[i].IsSelected || a[i].Ids.Length != b[i].Ids.Length)
                return false;
            for (int j = 0; j < a[i].Ids.Length; j++)
                if (a[i].Ids[j] != b[i].Ids[j])
                    return false;
        }
        return true;
    }

    /// <summary>The committed shape goes into the layer again as a new object under the name.</summary>
    private void ProcessFeature(KMLGeoObject geoObject, string name, KMLStyle style)
    {
        AddObject(geoObject, name, style, true);
    }
    // The viewer's context menu sets these on the edited shape (its state fills the editors with them).
    /// <summary>The selected circles get the radius (metres).</summary>
    internal void SetCircleRadius(int radius)
    {
        if (Engine != null && Engine.ApplyCircleRadius(Features2, radius, ContextId))
            Features?.Invoke();
    }

    /// <summary>The selected lines get the width (Exterior).</summary>
    internal void SetPolylineExterior(int exterior)
    {
        if (Engine != null && Engine.ApplyPolylineChange(Features2, exterior, ContextId))
            Features?.Invoke();
    }

    /// <summary>The edited point, or the one vertex framed on the edited shape, moves to the place.</summary>
    internal void MoveReferencePoint(GeoClasses.PointDouble place)
    {
        int index = Engine != null ? Engine.GetSingleItemIndex() : -1;
        RouteSegment vertex = Engine?.activeSketch?.Segments.Length == 1 ? Engine.activeSketch.Segments[0] : null;
        if (index == -1 || (vertex == null && !(Engine.SelectedGeoObject is KMLPoint)) || !Engine.MovePoint(vertex, place))
            return;
        Features2[index] = Overlay.Create(Engine.SelectedGeoObject, Engine.SelectedStyle, new SequenceNumber(ContextId));
        Features?.Invoke();
    }

    /// <summary>The edited shape turns by the angle (degrees, clockwise on screen) about its middle as shown.</summary>
    internal void RotateSelected(MapViewport viewport, double degrees)
    {
        int index = Engine != null ? Engine.GetSingleItemIndex() : -1;
        KMLMultipointObject shape = index == -1 ? null : Engine.SelectedGeoObject as KMLMultipointObject;
        if (shape == null || shape.Points.Count == 0)
            return;
        object layerData = viewport.GetLayerData();
        List<KMLSinglePoint> all = shape.Points.Concat((shape as KMLPolygon)?.Holes?.SelectMany(hole => hole) ?? Enumerable.Empty<KMLSinglePoint>()).ToList();
        GeoClasses.PointDouble[] screen = all.Select(point => { GeoClasses.PointDouble p = new GeoClasses.PointDouble(); viewport.DrawPoint(point.Lat, point.Lng, p, layerData); return p; }).ToArray();
        double cx = screen.Average(p => p.Longitude), cy = screen.Average(p => p.Latitude);
        double cos = Math.Cos(degrees * Math.PI / 180.0), sin = Math.Sin(degrees * Math.PI / 180.0);
        for (int i = 0; i < all.Count; i++)
        {
            double dx = screen[i].Longitude - cx, dy = screen[i].Latitude - cy;
            viewport.DrawRoutePoint(cx + dx * cos - dy * sin, cy + dx * sin + dy * cos, screen[i], layerData);
            all[i].Lat = screen[i].Latitude;
            all[i].Lng = screen[i].Longitude;
        }
        Features2[index] = Overlay.Create(Engine.SelectedGeoObject, Engine.SelectedStyle, new SequenceNumber(ContextId));
        Features?.Invoke();
    }
}
