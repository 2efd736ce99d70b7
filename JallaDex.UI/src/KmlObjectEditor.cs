/*
 * Edits a selection of KML geometries, each paired with its style, that are shown as overlays on a
 * map. It moves whole shapes or single vertices, inserts and removes vertices, and changes radius,
 * polyline exterior, colours, alpha and line width. It can also simplify, measure, validate and
 * export the selection. The selection lives in selectedItems. Each entry's Priority is the slot in
 * the overlay array childList, so after a change that slot gets a freshly created Overlay. Pixel
 * moves go through MapViewport: a coordinate is projected to view space with DrawPoint, shifted by
 * the delta and converted back with DrawRoutePoint. The result is then checked against longitude
 * ±180 and latitude ±85 before it is written. Vertex edits address a point through RouteSegment:
 * IsLast picks the hole ring numbered Key, otherwise the outer Points list, and Id is the vertex
 * position in that ring. The many virtual members here return neutral values (false, null,
 * Guid.Empty) unless a subclass overrides them.
 */
#define TRACE

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using AGInterfaces;
using JallaDex.UI;
using GeoClasses;
using KML;

internal class KmlObjectEditor
{
    /// <summary>
    /// Gate for the pixel-delta ApplyMove over the whole selection: while false, that overload
    /// returns at once and leaves geometry and overlays unchanged.
    /// </summary>
    internal bool isDirty;
    internal bool isLocked;
    internal JallaDex.ChpEditMode editMode;
    internal RouteSegmentSet pendingSketch;
    /// <summary>
    /// Vertices currently framed on the shape being edited. GetReferencePoint reads it when it
    /// holds exactly one segment, and TryRemoveVertex consumes it and then clears it.
    /// </summary>
    internal RouteSegmentSet activeSketch;
    internal KmlObjectEntry drawingContext;
    /// <summary>
    /// Current selection. SelectedGeoObject, SelectedStyle, InsertIntermediatePoint, MovePoint,
    /// SetPointCoordinates and the other vertex edits read element 0 without a count check, so they
    /// need at least one selected item.
    /// </summary>
    protected List<KmlStyleHolder> selectedItems = new List<KmlStyleHolder>();

    /// <summary>
    /// Only records the edit mode; the selection starts empty.
    /// </summary>
    internal KmlObjectEditor(JallaDex.ChpEditMode chpEditMode)
    {
        this.editMode = chpEditMode;
    }

    /// <summary>
    /// The base editor never discards anything and reports false; the commit, edit, end, validity
    /// and readiness members below follow the same pattern.
    /// </summary>
    internal virtual bool TryDiscardEdit(ref Overlay[] childList, KMLFile KMLFile, Stack<KmlStyleHolder> SelectedList, IAutoGRAPHShell autoGRAPHShell)
    {
        return false;
    }

    internal virtual bool TryCommitEdit(ref Overlay[] childList, KMLFile KMLFile, Stack<KmlStyleHolder> SelectedList, IAutoGRAPHShell autoGRAPHShell)
    {
        return false;
    }

    internal virtual bool CanAddPoint()
    {
        return false;
    }

    internal virtual bool TryEditFeature(ref Overlay[] childList, KMLFile KMLFile, Stack<KmlStyleHolder> SelectedList, IAutoGRAPHShell autoGRAPHShell, bool isIconParentObject, KMLGeoObject currentGeoObject, KMLStyle currentStyleObject, SequenceNumber Bounds)
    {
        return false;
    }

    internal virtual bool TryEndEdit(ref Overlay[] childList, KMLFile KMLFile, Stack<KmlStyleHolder> SelectedList, IAutoGRAPHShell autoGRAPHShell)
    {
        return false;
    }

    /// <summary>
    /// Returns null in the base class, so callers get no edit result unless a subclass builds one.
    /// </summary>
    internal virtual MapEditState BuildEditResult(Stack<KmlStyleHolder> SelectedList, Overlay[] childList, bool isMap, KmlPlacemark[] styleArray, KmlObjectEntry BoundArea, double LatPrecize, double LngPrecize)
    {
        return null;
    }

    internal virtual bool IsModified()
    {
        return false;
    }

    internal virtual bool IsPointValid(GeoClasses.PointDouble dragPosition)
    {
        return false;
    }

    /// <summary>
    /// Moves every selected geometry by a pixel delta and then rebuilds its overlay slot with the
    /// given Bounds. The overlay is rebuilt even when the geometry overload rejected the move, in
    /// which case it shows the unchanged geometry. The integer deltas are widened to double for the
    /// per-geometry overload.
    /// </summary>
    internal virtual void ApplyMove(MapViewport map, object Parent, Overlay[] childList, int dx, int dy, SequenceNumber Bounds)
    {
        if (!isDirty)
            return;
        for (int index = 0; index < selectedItems.Count; index++)
        {
            KmlStyleHolder item = selectedItems[index];
            ApplyMove(map, Parent, item.Geometry, (double)dx, (double)dy);
            childList[item.Priority] = Overlay.Create(item.Geometry, item.Appearance, Bounds);
        }
    }

    /// <summary>
    /// Moves one geometry by a view-space delta, with each ring all-or-nothing. A polygon's outer
    /// ring goes first, and if it is rejected (empty or out of range) its holes are left alone. A
    /// point is projected, shifted and converted back. For example, with dx 10 and dy -5, a point
    /// drawn at x 200, y 100 lands at x 210, y 95. PointDouble carries x in Longitude and y in
    /// Latitude while in view space. Geometry types other than polygon, point and polyline are left
    /// untouched.
    /// </summary>
    internal virtual void ApplyMove(MapViewport map, object Parent, KMLGeoObject currentKMLGeoObject, double dx, double dy)
    {
        KMLPolygon kmlPolygon = currentKMLGeoObject as KMLPolygon;
        if (kmlPolygon != null)
        {
            if (!MovePointList(map, Parent, kmlPolygon.Points, dx, dy))
                return;
            // Each hole is moved on its own, so one hole failing the range check does not stop the
            // others.
            List<List<KMLSinglePoint>> holes = kmlPolygon.Holes;
            if (holes == null)
                return;
            for (int index = 0; index < holes.Count; index++)
                MovePointList(map, Parent, holes[index], dx, dy);
            return;
        }
        KMLPoint kmlPoint = currentKMLGeoObject as KMLPoint;
        if (kmlPoint != null)
        {
            GeoClasses.PointDouble endPoint = new GeoClasses.PointDouble();
            map.DrawPoint(kmlPoint.Lat, kmlPoint.Lng, endPoint, Parent);
            endPoint.Longitude += dx;
            endPoint.Latitude += dy;
            // DrawRoutePoint writes the geographic result back into the same PointDouble,
            // replacing the view coordinates.
            map.DrawRoutePoint(endPoint.Longitude, endPoint.Latitude, endPoint, Parent);
            // The point keeps its old position unless its whole circle of the current Radius stays
            // within bounds at the new centre.
            if (!RadiusPoint.IsWithinBounds(endPoint.Latitude, endPoint.Longitude, (double)kmlPoint.Radius))
                return;
            kmlPoint.Lat = endPoint.Latitude;
            kmlPoint.Lng = endPoint.Longitude;
            return;
        }
        KMLPolyline kmlPolyline = currentKMLGeoObject as KMLPolyline;
        if (kmlPolyline != null)
            MovePointList(map, Parent, kmlPolyline.Points, dx, dy);
    }

    internal virtual void PublishResult(ref Overlay[] childList, IAutoGRAPHShell autoGRAPHShell, KMLFile KMLFile, Stack<KmlStyleHolder> SelectedList, KMLGeoObject currentGeoObject, KMLStyle currentStyleObject, SequenceNumber Bounds)
    {
    }

    internal virtual void PublishResult(ref Overlay[] childList, IAutoGRAPHShell autoGRAPHShell, KMLFile KMLFile, Stack<KmlStyleHolder> SelectedList, KMLGeoObjectKMLStyle[] geoObjectStyles, SequenceNumber Bounds)
    {
    }

    /// <summary>
    /// Adds the outer ring of every other selected polygon as a hole of the first selected polygon.
    /// It returns the first polygon's overlay index when at least one hole was added, and -1
    /// otherwise. For example, with three selected polygons and a first one that already has one
    /// hole, holeCount is 1, ends at 3, and the index is returned. If the first item fails
    /// HasValidRing, nothing is changed.
    /// </summary>
    internal virtual int CopyPolygonHoles()
    {
        if (!PolygonShape.HasValidRing(selectedItems[0].Geometry))
            return -1;
        KMLPolygon kmlPolygon = selectedItems[0].Geometry as KMLPolygon;
        int polygonIndex = selectedItems[0].Priority;
        List<List<KMLSinglePoint>> holes = kmlPolygon.Holes;
        int holeCount = holes.Count;
        for (int index = 1; index < selectedItems.Count; index++)
        {
            KmlStyleHolder item = selectedItems[index];
            if (!PolygonShape.HasValidRing(item.Geometry))
                continue;
            List<KMLSinglePoint> points = (item.Geometry as KMLPolygon).Points;
            // Each vertex is cloned so the new hole does not share point objects with the source
            // polygon, and later edits to one leave the other alone.
            KMLSinglePoint[] copy = new KMLSinglePoint[points.Count];
            for (int pointIndex = 0; pointIndex < points.Count; pointIndex++)
                copy[pointIndex] = (KMLSinglePoint)points[pointIndex].Clone();
            holes.Add(new List<KMLSinglePoint>(copy));
        }
        // Comparing with the count taken before the loop tells whether any selected polygon passed
        // the ring check.
        if (holeCount != holes.Count)
            return polygonIndex;
        return -1;
    }

    /// <summary>
    /// -1 both for an empty selection and for several selected items; only a single selection gives
    /// its overlay index.
    /// </summary>
    internal int GetSingleItemIndex()
    {
        if (selectedItems.Count != 1)
            return -1;
        else
            return selectedItems[0].Priority;
    }

    internal int GetItemCount()
    {
        return selectedItems.Count;
    }

    internal KMLGeoObject SelectedGeoObject
    {
        get
        {
            return selectedItems[0].Geometry;
        }
    }

    internal KMLStyle SelectedStyle
    {
        get
        {
            return selectedItems[0].Appearance;
        }
    }

    /// <summary>
    /// Linear search of the selection by overlay index (Priority).
    /// </summary>
    internal bool ContainsIndex(int index)
    {
        for (int itemIndex = 0; itemIndex < selectedItems.Count; itemIndex++)
        {
            if (selectedItems[itemIndex].Priority == index)
                return true;
        }
        return false;
    }

    /// <summary>
    /// Makes the geometry point at a style in the file that is equal to the given style, adding the
    /// style only when none matches. On a match, both the geometry and the passed style take the
    /// existing key and the result is false. Otherwise the style is added under its own ID and the
    /// result is true. The scan stops at the first equal style.
    /// </summary>
    internal static bool EnsureStyleInFile(KMLFile KMLFile, KMLGeoObject kmlGeoObject, KMLStyle NwPolyOrigStyl)
    {
        bool flag = true;
        foreach (KeyValuePair<string, KMLStyle> current in KMLFile.Styles)
        {
            if (!NwPolyOrigStyl.IsEqual(current.Value))
                continue;
            kmlGeoObject.StyleID = current.Key;
            NwPolyOrigStyl.ID = current.Key;
            flag = false;
            break;
        }
        if (flag)
        {
            KMLFile.Styles.Add(NwPolyOrigStyl.ID, NwPolyOrigStyl);
            kmlGeoObject.StyleID = NwPolyOrigStyl.ID;
        }
        return flag;
    }

    /// <summary>
    /// Inserts a new vertex at position Id, shifting the vertices from Id onward up by one. It goes
    /// into hole Key when IsLast is set, otherwise into the outer ring. Altitude is forced to 0. A
    /// selection whose first item is not a multipoint object is ignored.
    /// </summary>
    internal void InsertIntermediatePoint(RouteSegment selected, IntermediateCoordinates resultCoordinate)
    {
        KMLMultipointObject selectedGeoObject = selectedItems[0].Geometry as KMLMultipointObject;
        if (selectedGeoObject == null)
            return;
        (selected.IsLast ? (selectedGeoObject as KMLPolygon).Holes[selected.Key] : selectedGeoObject.Points).Insert(selected.Id, new KMLSinglePoint(resultCoordinate.Latitude, resultCoordinate.Longitude, 0.0)
        {
            Altitude = 0.0
        }
        );
    }

    /// <summary>
    /// Removes the vertices named by the segments from the first selected shape. It returns false
    /// for a null or empty segment array or a non-multipoint shape, otherwise true.
    /// </summary>
    internal bool RemoveEditedPoints(RouteSegment[] selected)
    {
        if (selected == null || selected.Length == 0)
            return false;
        KMLMultipointObject selectedGeoObject = selectedItems[0].Geometry as KMLMultipointObject;
        if (selectedGeoObject == null)
            return false;
        // The rings are copied to arrays first so that every segment Id refers to a position
        // before any removal. Points are then removed through List.Remove with the point object
        // rather than by index. For example, removing Ids 1 and 2 from [A, B, C, D] looks up B and
        // C, which leaves [A, D]. Removing by index in turn would have taken B and then D.
        KMLSinglePoint[] points = selectedGeoObject.Points.ToArray();
        KMLPolygon kmlPolygon = selectedGeoObject as KMLPolygon;
        KMLSinglePoint[][] holes = null;
        if (kmlPolygon != null && kmlPolygon.Holes.Count > 0)
        {
            holes = new KMLSinglePoint[kmlPolygon.Holes.Count][];
            for (int index = 0; index < holes.Length; index++)
                holes[index] = kmlPolygon.Holes[index].ToArray();
        }
        for (int index = 0; index < selected.Length; index++)
        {
            RouteSegment segment = selected[index];
            if (segment.IsLast)
            {
                int holeIndex = segment.Key;
                kmlPolygon.Holes[holeIndex].Remove(holes[holeIndex][segment.Id]);
            }
            else
                selectedGeoObject.Points.Remove(points[segment.Id]);
        }
        return true;
    }

    /// <summary>
    /// Moves the framed vertices by a pixel delta, all or nothing.
    /// </summary>
    internal bool TransformPoints(RouteSegment[] selected, MapViewport KMLMap, object Parent, int dx, int dy)
    {
        if (selected == null || selected.Length == 0)
            return false;
        KMLMultipointObject selectedGeoObject = selectedItems[0].Geometry as KMLMultipointObject;
        if (selectedGeoObject == null)
            return false;
        GeoClasses.PointDouble[] newPoints = new GeoClasses.PointDouble[selected.Length];
        // The first pass only computes the new positions. A single vertex landing outside
        // longitude ±180 or latitude ±85 returns false before any point has been written.
        for (int index = 0; index < selected.Length; index++)
        {
            RouteSegment segment = selected[index];
            KMLSinglePoint point = (segment.IsLast ? (selectedGeoObject as KMLPolygon).Holes[segment.Key] : selectedGeoObject.Points)[segment.Id];
            GeoClasses.PointDouble pointDouble = new GeoClasses.PointDouble();
            KMLMap.DrawPoint(point.Lat, point.Lng, pointDouble, Parent);
            KMLMap.DrawRoutePoint(pointDouble.Longitude + dx, pointDouble.Latitude + dy, pointDouble, Parent);
            if (pointDouble.Longitude < -180.0 || pointDouble.Longitude > 180.0 || pointDouble.Latitude < -85.0 || pointDouble.Latitude > 85.0)
                return false;
            newPoints[index] = pointDouble;
        }
        // The second pass writes the positions and also updates each segment's stored coordinates,
        // so the sketch handles stay on the moved vertices.
        for (int index = 0; index < selected.Length; index++)
        {
            RouteSegment segment = selected[index];
            KMLSinglePoint point = (segment.IsLast ? (selectedGeoObject as KMLPolygon).Holes[segment.Key] : selectedGeoObject.Points)[segment.Id];
            GeoClasses.PointDouble pointDouble = newPoints[index];
            point.Lat = pointDouble.Latitude;
            point.Lng = pointDouble.Longitude;
            segment.Coordinates.SetIntermediateCoordinates(pointDouble.Latitude, pointDouble.Longitude);
        }
        return true;
    }

    /// <summary>
    /// Places the selected point at a geographic position. It fails when the position is out of
    /// range, when the first selected item is not a KMLPoint, or when the point's circle of its
    /// current Radius would not fit at the new position.
    /// </summary>
    internal bool SetPointCoordinates(GeoClasses.PointDouble dragPosition)
    {
        if (dragPosition.Longitude < -180.0 || dragPosition.Longitude > 180.0 || dragPosition.Latitude < -85.0 || dragPosition.Latitude > 85.0)
            return false;
        KMLPoint kmlPoint = selectedItems[0].Geometry as KMLPoint;
        if (kmlPoint == null)
            return false;
        if (!RadiusPoint.IsWithinBounds(dragPosition.Latitude, dragPosition.Longitude, (double)kmlPoint.Radius))
            return false;
        kmlPoint.Lat = dragPosition.Latitude;
        kmlPoint.Lng = dragPosition.Longitude;
        return true;
    }

    /// <summary>
    /// Sets a new circle radius on the selected points. The radius must lie between 1 and 100000;
    /// for example, 0 returns false at once. Points whose circle would not fit at their location
    /// with the new radius are skipped and keep their old radius. The result is true when at least
    /// one point changed.
    /// </summary>
    internal bool ApplyCircleRadius(Overlay[] childList, int radius, int sequence)
    {
        if (radius < 1 || radius > 100000)
            return false;
        bool flag = false;
        SequenceNumber Bounds = new SequenceNumber(sequence);
        for (int index = 0; index < selectedItems.Count; index++)
        {
            KmlStyleHolder item = selectedItems[index];
            KMLPoint kmlPoint = item.Geometry as KMLPoint;
            if (kmlPoint == null || !RadiusPoint.IsWithinBounds(kmlPoint.Lat, kmlPoint.Lng, (double)radius))
                continue;
            int childIndex = item.Priority;
            KMLStyle kmlStyle = item.Appearance;
            kmlPoint.Radius = radius;
            childList[childIndex] = Overlay.Create((KMLGeoObject)kmlPoint, kmlStyle, Bounds);
            flag = true;
        }
        return flag;
    }

    /// <summary>
    /// Sets Exterior on every selected polyline, skipping other geometry types, and rebuilds each
    /// changed overlay with a new sequence number. The result is false when no polyline was
    /// selected.
    /// </summary>
    internal bool ApplyPolylineChange(Overlay[] childList, int exterior, int sequence)
    {
        bool flag = false;
        SequenceNumber Bounds = new SequenceNumber(sequence);
        for (int index = 0; index < selectedItems.Count; index++)
        {
            KmlStyleHolder item = selectedItems[index];
            KMLPolyline kmlPolyline = item.Geometry as KMLPolyline;
            if (kmlPolyline == null)
                continue;
            int childIndex = item.Priority;
            KMLStyle kmlStyle = item.Appearance;
            kmlPolyline.Exterior = exterior;
            childList[childIndex] = Overlay.Create((KMLGeoObject)kmlPolyline, kmlStyle, Bounds);
            flag = true;
        }
        return flag;
    }

    /// <summary>
    /// Replaces only the alpha of each selected fill colour and keeps its RGB. For example, opaque
    /// red with alpha 128 becomes half-transparent red. The fill is cast to KMLStyleLabel, and each
    /// overlay is rebuilt from its existing one with the changed style.
    /// </summary>
    internal bool ApplyFillAlpha(Overlay[] childList, int alpha)
    {
        if (selectedItems.Count <= 0)
            return false;
        for (int index = 0; index < selectedItems.Count; index++)
        {
            KmlStyleHolder item = selectedItems[index];
            int childIndex = item.Priority;
            KMLStyle kmlStyle = item.Appearance;
            ((KMLStyleLabel)kmlStyle.Fill).Color = System.Drawing.Color.FromArgb(alpha, ((KMLStyleLabel)kmlStyle.Fill).Color);
            childList[childIndex] = Overlay.Create(childList[childIndex], kmlStyle);
        }
        return true;
    }

    /// <summary>
    /// Sets the same line width on every selected style and rebuilds each overlay from its existing
    /// one. The result is false only for an empty selection.
    /// </summary>
    internal bool ApplyLineWidth(Overlay[] childList, float width)
    {
        if (selectedItems.Count <= 0)
            return false;
        for (int index = 0; index < selectedItems.Count; index++)
        {
            KmlStyleHolder item = selectedItems[index];
            int childIndex = item.Priority;
            KMLStyle kmlStyle = item.Appearance;
            kmlStyle.Line.Width = width;
            childList[childIndex] = Overlay.Create(childList[childIndex], kmlStyle);
        }
        return true;
    }

    /// <summary>The line colour of every selected style; the overlays are rebuilt with it.</summary>
    internal bool ApplyLineColor(Overlay[] childList, System.Drawing.Color color)
    {
        if (selectedItems.Count <= 0)
            return false;
        for (int index = 0; index < selectedItems.Count; index++)
        {
            KmlStyleHolder item = selectedItems[index];
            KMLStyle kmlStyle = item.Appearance;
            // Both the style-level colour and the line sub-style colour are set so they stay in
            // step; a style without a Line gets only the style-level colour.
            kmlStyle.LineColor = color;
            if (kmlStyle.Line != null)
                kmlStyle.Line.Color = color;
            childList[item.Priority] = Overlay.Create(childList[item.Priority], kmlStyle);
        }
        return true;
    }

    /// <summary>The fill colour of every selected style, keeping each fill's own alpha.</summary>
    internal bool ApplyFillColor(Overlay[] childList, System.Drawing.Color color)
    {
        if (selectedItems.Count <= 0)
            return false;
        for (int index = 0; index < selectedItems.Count; index++)
        {
            KmlStyleHolder item = selectedItems[index];
            KMLStyle kmlStyle = item.Appearance;
            // The alpha comes from the Fill sub-style when there is one, otherwise from FillColor.
            // For example, a fill with alpha 64 given opaque blue ends as blue with alpha 64.
            int alpha = kmlStyle.Fill != null ? kmlStyle.Fill.Color.A : kmlStyle.FillColor.A;
            kmlStyle.FillColor = System.Drawing.Color.FromArgb(alpha, color);
            if (kmlStyle.Fill != null)
                kmlStyle.Fill.Color = kmlStyle.FillColor;
            childList[item.Priority] = Overlay.Create(childList[item.Priority], kmlStyle);
        }
        return true;
    }

    /// <summary>
    /// Moves the dragged vertex of the selected shape (or the selected point) to a map position;
    /// a position out of range leaves it where it was.
    /// </summary>
    internal bool MovePoint(RouteSegment selected, GeoClasses.PointDouble position)
    {
        // A selected KMLPoint is handed to SetPointCoordinates, which also enforces the radius
        // check; any other shape needs a multipoint object.
        if (selectedItems[0].Geometry is KMLPoint)
            return SetPointCoordinates(position);
        KMLMultipointObject selectedGeoObject = selectedItems[0].Geometry as KMLMultipointObject;
        if (selectedGeoObject == null || position.Longitude < -180.0 || position.Longitude > 180.0 || position.Latitude < -85.0 || position.Latitude > 85.0)
            return false;
        KMLSinglePoint point = (selected.IsLast ? (selectedGeoObject as KMLPolygon).Holes[selected.Key] : selectedGeoObject.Points)[selected.Id];
        point.Lat = position.Latitude;
        point.Lng = position.Longitude;
        // The segment's stored coordinates follow the vertex so later framing and removal still
        // see the new position.
        selected.Coordinates.SetIntermediateCoordinates(position.Latitude, position.Longitude);
        return true;
    }

    /// <summary>
    /// Removes the vertices framed on the shape being edited (the overlay at itemIndex); false when
    /// that shape is no longer the single one selected or no vertex is framed.
    /// </summary>
    internal bool TryRemoveVertex(int itemIndex)
    {
        // Refuses unless the given index is the one and only selected overlay and there are framed
        // vertices. activeSketch is cleared after the attempt whatever the result, so a second
        // call returns false until vertices are framed again.
        if (itemIndex == -1 || GetSingleItemIndex() != itemIndex || activeSketch == null)
            return false;
        bool removed = RemoveEditedPoints(activeSketch.Segments);
        activeSketch = null;
        return removed;
    }

    /// <summary>
    /// Gives every selected overlay a new sequence number by rebuilding it from its existing one.
    /// Geometry and style are not touched.
    /// </summary>
    internal bool ApplyItemIndex(Overlay[] childList, int sequence)
    {
        if (selectedItems.Count <= 0)
            return false;
        SequenceNumber Bounds = new SequenceNumber(sequence);
        for (int index = 0; index < selectedItems.Count; index++)
        {
            int childIndex = selectedItems[index].Priority;
            childList[childIndex] = Overlay.Create(childList[childIndex], Bounds);
        }
        return true;
    }

    /// <summary>
    /// Finds the overlay slot by reference identity with the geometry object, not by equality. It
    /// returns -1 for a null array or no match; a null entry in the array is not skipped.
    /// </summary>
    internal int FindIndexOfGeoObject(Overlay[] childList, KMLGeoObject kmlGeoObject)
    {
        if (childList == null)
            return -1;
        for (int index = 0; index < childList.Length; index++)
        {
            if (ReferenceEquals(childList[index].GeoObject, kmlGeoObject))
                return index;
        }
        return -1;
    }

    /// <summary>
    /// Moves a ring by a view-space delta, all or nothing. The first loop computes every new
    /// position and returns false on the first one outside longitude ±180 or latitude ±85, before
    /// anything is written. A null or empty ring also returns false, which makes ApplyMove skip a
    /// polygon's holes.
    /// </summary>
    protected bool MovePointList(MapViewport map, object Parent, List<KMLSinglePoint> multipoints, double dx, double dy)
    {
        if (multipoints == null || multipoints.Count <= 0)
            return false;
        GeoClasses.PointDouble[] endPointArr = new GeoClasses.PointDouble[multipoints.Count];
        for (int index = 0; index < multipoints.Count; index++)
        {
            KMLSinglePoint inducedPoint = multipoints[index];
            GeoClasses.PointDouble endPoint = new GeoClasses.PointDouble();
            map.DrawPoint(inducedPoint.Lat, inducedPoint.Lng, endPoint, Parent);
            endPoint.Longitude += dx;
            endPoint.Latitude += dy;
            map.DrawRoutePoint(endPoint.Longitude, endPoint.Latitude, endPoint, Parent);
            if (endPoint.Longitude < -180.0 || endPoint.Longitude > 180.0 || endPoint.Latitude < -85.0 || endPoint.Latitude > 85.0)
                return false;
            endPointArr[index] = endPoint;
        }
        for (int index = 0; index < multipoints.Count; index++)
        {
            KMLSinglePoint kmlSinglePoint = multipoints[index];
            GeoClasses.PointDouble pointDouble = endPointArr[index];
            kmlSinglePoint.Lat = pointDouble.Latitude;
            kmlSinglePoint.Lng = pointDouble.Longitude;
        }
        return true;
    }

    /// <summary>
    /// Computes a centre and a corner pair for an object, starting from a copy of state or a new
    /// state when state is null. For multipoint objects, FirstPoint is the mean of the outer
    /// vertices, SecondPoint the minimum corner and ThirdPoint the maximum corner. For example,
    /// vertices (10, 20) and (30, 40) give centre (20, 30), minimum (10, 20) and maximum (30, 40).
    /// Holes are not included. Other object types return the copied state unchanged.
    /// </summary>
    internal static GeoPointState ComputeBounds(KMLBaseObject kmlObject, GeoPointState state)
    {
        GeoPointState result = state == null ? new GeoPointState() : new GeoPointState(state);
        KMLMultipointObject multipoint = kmlObject as KMLMultipointObject;
        if (multipoint != null)
        {
            // Starting values of ±400 lie beyond any latitude or longitude, so the first vertex
            // always replaces them.
            double minLat = 400.0;
            double minLng = 400.0;
            double maxLat = -400.0;
            double maxLng = -400.0;
            KMLSinglePoint center = new KMLSinglePoint(0.0, 0.0, 0.0);
            List<KMLSinglePoint> points = multipoint.Points;
            for (int index = 0; index < points.Count; index++)
            {
                double lat = points[index].Lat;
                double lng = points[index].Lng;
                center.Lat += lat;
                center.Lng += lng;
                if (minLat > lat)
                    minLat = lat;
                if (minLng > lng)
                    minLng = lng;
                if (maxLat < lat)
                    maxLat = lat;
                if (maxLng < lng)
                    maxLng = lng;
            }
            center.Lat /= points.Count;
            center.Lng /= points.Count;
            result.FirstPoint = center;
            result.ThirdPoint = new KMLSinglePoint(maxLat, maxLng, 0.0);
            result.SecondPoint = new KMLSinglePoint(minLat, minLng, 0.0);
            return result;
        }
        KMLPoint kmlPoint = kmlObject as KMLPoint;
        if (kmlPoint != null)
        {
            // A point's centre is its own position; the two corners come from AxesEllipse and
            // AxesEllipseInvert with the point's radius.
            double lat = kmlPoint.Lat;
            double lng = kmlPoint.Lng;
            double radius = kmlPoint.Radius;
            result.FirstPoint = new KMLSinglePoint(lat, lng, 0.0);
            GeoClasses.PointDouble pointDouble = new GeoClasses.PointDouble();
            JallaDex.Mathematics.AxesEllipse(lat, lng, radius, pointDouble);
            double maxLat = pointDouble.Latitude;
            double maxLng = pointDouble.Longitude;
            JallaDex.Mathematics.AxesEllipseInvert(lat, lng, radius, pointDouble);
            double minLat = pointDouble.Latitude;
            double minLng = pointDouble.Longitude;
            result.ThirdPoint = new KMLSinglePoint(maxLat, maxLng, 0.0);
            result.SecondPoint = new KMLSinglePoint(minLat, minLng, 0.0);
        }
        return result;
    }

    /// <summary>
    /// Returns a perimeter or length as the first value and an area as the second, or null for
    /// unsupported types and too few vertices.
    /// </summary>
    internal CoordinatePair ComputeMeasure(KMLBaseObject kmlObject, IAutoGRAPHShell autoGRAPHShell)
    {
        KMLPolygon kmlPolygon = kmlObject as KMLPolygon;
        if (kmlPolygon != null)
        {
            // A polygon needs at least three vertices to be measured.
            if (kmlPolygon.Points.Count <= 2)
                return null;
            double perimeter = 0.0;
            double area = 0.0;
            // When a shell is available it supplies both values, with area in Item1 and perimeter
            // in Item2. Otherwise they are computed locally.
            if (autoGRAPHShell != null)
            {
                Tuple<double, double> measure = autoGRAPHShell.CalculateSquarePerimeter(kmlPolygon);
                area = measure.Item1;
                perimeter = measure.Item2;
            }
            else
            {
                List<KMLSinglePoint> points = kmlPolygon.Points;
                for (int index = 0; index < points.Count; index++)
                {
                    KMLSinglePoint current = points[index];
                    // The modulo wraps the last vertex to the first, so the closing edge is
                    // counted. In a four-vertex ring, index 3 pairs with index 0.
                    KMLSinglePoint next = points[(index + 1) % points.Count];
                    perimeter += JallaDex.Mathematics.GetDistance(current.Lat, current.Lng, next.Lat, next.Lng);
                }
                area = JallaDex.Mathematics.GetAreaPolygone(points);
                // Hole areas are subtracted from the outer area, except for holes with fewer than
                // three vertices.
                if (kmlPolygon.Holes.Count > 0)
                {
                    for (int index = 0; index < kmlPolygon.Holes.Count; index++)
                    {
                        List<KMLSinglePoint> hole = kmlPolygon.Holes[index];
                        if (hole.Count > 2)
                            area -= JallaDex.Mathematics.GetAreaPolygone(hole);
                    }
                }
            }
            return new CoordinatePair(perimeter, area);
        }
        KMLPolyline kmlPolyline = kmlObject as KMLPolyline;
        if (kmlPolyline != null)
        {
            // A polyline is measured as an open path with no closing edge. The area slot holds -1,
            // and fewer than two vertices gives null.
            if (kmlPolyline.Points.Count <= 1)
                return null;
            double distance = 0.0;
            List<KMLSinglePoint> points = kmlPolyline.Points;
            for (int index = 1; index < points.Count; index++)
            {
                KMLSinglePoint pointDoubleF1 = points[index - 1];
                KMLSinglePoint pointDoubleF2 = points[index];
                distance += JallaDex.Mathematics.GetDistance(pointDoubleF1.Lat, pointDoubleF1.Lng, pointDoubleF2.Lat, pointDoubleF2.Lng);
            }
            return new CoordinatePair(distance, -1.0);
        }
        KMLPoint kmlPoint = kmlObject as KMLPoint;
        if (kmlPoint != null)
        {
            // A point is measured as a circle: circumference 2πr and area πr². For example, radius
            // 10 gives about 62.83 and 314.16.
            double radius = kmlPoint.Radius;
            return new CoordinatePair(2.0 * Math.PI * radius, Math.PI * radius * radius);
        }
        return null;
    }

    /// <summary>
    /// Drops holes with fewer than three vertices from a polygon; other geometry types and polygons
    /// without holes are left as they are.
    /// </summary>
    protected void RemoveDegenerateHoles(KMLGeoObject kmlGeoObject)
    {
        KMLPolygon kmlPolygon = kmlGeoObject as KMLPolygon;
        if (kmlPolygon == null)
            return;
        List<List<KMLSinglePoint>> holes = kmlPolygon.Holes;
        if (holes == null || holes.Count <= 0)
            return;
        // The loop runs over an array copy so removing from the live list does not disturb the
        // iteration.
        List<KMLSinglePoint>[] holeArray = holes.ToArray();
        for (int index = 0; index < holeArray.Length; index++)
        {
            List<KMLSinglePoint> hole = holeArray[index];
            if (hole.Count >= 3)
                continue;
            holes.Remove(hole);
        }
    }

    internal virtual KmlPlacemark[] BuildPlacemarks()
    {
        return null;
    }

    /// <summary>
    /// Places clones of the given placemarks, each with a new id, and hands them to PublishResult.
    /// This happens only when the selection is empty and placemarks are given. When the view
    /// position (x, y) lies strictly inside the view, the group is shifted so that the mean of its
    /// centroids lands there. For example, centroids projecting to (100, 50) and a position of
    /// (300, 80) give a shift of 200, 30 for every clone. Outside the view the clones keep their
    /// positions.
    /// </summary>
    internal virtual bool TryEditGeometry(MapViewport _map, object Parent, KmlPlacemark[] styleArray, double x, double y, ref Overlay[] childList, IAutoGRAPHShell autoGRAPHShell, KMLFile currentKMLFile, Stack<KmlStyleHolder> SelectedList, SequenceNumber Bounds)
    {
        if (styleArray == null)
            return false;
        if (selectedItems.Count != 0)
            return false;
        if (0.0 < x && x < _map.ViewWidth && 0.0 < y && y < _map.ViewHeight)
        {
            KMLGeoObjectKMLStyle[] movedObjects = new KMLGeoObjectKMLStyle[styleArray.Length];
            double centerLat = 0.0;
            double centerLng = 0.0;
            int centerCount = 0;
            for (int index = 0; index < styleArray.Length; index++)
            {
                KMLSinglePoint centroid = styleArray[index].GetCentroid();
                // Placemarks without a centroid are left out of the mean but are still cloned and
                // shifted below. If none has a centroid, nothing is placed and the result is
                // false.
                if (centroid == null)
                    continue;
                centerLat += centroid.Lat;
                centerLng += centroid.Lng;
                centerCount++;
            }
            if (centerCount <= 0)
                return false;
            centerLat /= centerCount;
            centerLng /= centerCount;
            GeoClasses.PointDouble centerPoint = new GeoClasses.PointDouble();
            _map.DrawPoint(centerLat, centerLng, centerPoint, Parent);
            double dX = x - centerPoint.Longitude;
            double dY = y - centerPoint.Latitude;
            for (int index = 0; index < styleArray.Length; index++)
            {
                KmlPlacemark placemark = styleArray[index];
                KMLGeoObject geoObject = placemark.CloneWithNewId();
                ApplyMove(_map, Parent, geoObject, dX, dY);
                movedObjects[index] = new KMLGeoObjectKMLStyle(geoObject, placemark.style);
            }
            PublishResult(ref childList, autoGRAPHShell, currentKMLFile, SelectedList, movedObjects, Bounds);
            return true;
        }
        KMLGeoObjectKMLStyle[] copiedObjects = new KMLGeoObjectKMLStyle[styleArray.Length];
        for (int index = 0; index < styleArray.Length; index++)
        {
            KmlPlacemark placemark = styleArray[index];
            KMLGeoObject geoObject = placemark.CloneWithNewId();
            copiedObjects[index] = new KMLGeoObjectKMLStyle(geoObject, placemark.style);
        }
        PublishResult(ref childList, autoGRAPHShell, currentKMLFile, SelectedList, copiedObjects, Bounds);
        return true;
    }

    internal virtual bool IsReady()
    {
        return false;
    }

    internal virtual bool IsEditable()
    {
        return false;
    }

    internal virtual KMLGeoObjectKMLStyle[] BuildHandles(Overlay[] childList, SequenceNumber Bounds)
    {
        return null;
    }

    /// <summary>
    /// Returns a geographic reference position for a single selection, or null. A shape needs
    /// exactly one framed vertex, whose stored coordinates are used. A KMLPoint uses its own
    /// position when IsValidPoint accepts it. Several or no selected items give null.
    /// </summary>
    protected GeoClasses.PointDouble GetReferencePoint()
    {
        GeoClasses.PointDouble pointDouble = null;
        if (selectedItems.Count != 1)
            return pointDouble;
        if (selectedItems[0].Geometry is KMLMultipointObject)
        {
            if (activeSketch == null || activeSketch.Segments.Length != 1)
                return pointDouble;
            pointDouble = new GeoClasses.PointDouble();
            pointDouble.Latitude = activeSketch.Segments[0].Coordinates.Latitude;
            pointDouble.Longitude = activeSketch.Segments[0].Coordinates.Longitude;
            return pointDouble;
        }
        KMLPoint kmlPoint = selectedItems[0].Geometry as KMLPoint;
        if (IsValidPoint(kmlPoint))
        {
            pointDouble = new GeoClasses.PointDouble();
            pointDouble.Latitude = kmlPoint.Lat;
            pointDouble.Longitude = kmlPoint.Lng;
        }
        return pointDouble;
    }

    /// <summary>
    /// Rejects a null point and a point with double.MaxValue in either coordinate.
    /// </summary>
    protected bool IsValidPoint(KMLPoint kmlPoint)
    {
        if (kmlPoint == null)
            return false;
        if (kmlPoint.Lat == double.MaxValue)
            return false;
        return kmlPoint.Lng != double.MaxValue;
    }

    /// <summary>
    /// Returns Guid.Empty in the base class, and the vertex offset, handle, radius and reset
    /// members below likewise return false or null until overridden.
    /// </summary>
    internal virtual Guid GetToolGuid()
    {
        return Guid.Empty;
    }

    internal virtual bool TryOffsetVertex(MapViewport _map, object Parent, int wheelDelta, int X, int Y, int Z)
    {
        return false;
    }

    internal virtual KMLGeoObjectKMLStyle CreateHandle()
    {
        return null;
    }

    internal virtual KMLGeoObjectKMLStyle CreateSecondaryHandle()
    {
        return null;
    }

    internal virtual bool TryApplyRadius(int cUID, Overlay[] childList, SequenceNumber Bounds)
    {
        return false;
    }

    internal virtual bool ResetItems(Overlay[] childList, SequenceNumber Bounds)
    {
        return false;
    }

    internal virtual KMLGeoObjectKMLStyle[] GetHandlesFor(RouteSegment waypointsSelected)
    {
        return null;
    }

    /// <summary>
    /// Copies settings and metadata from object2 into object1. AgSettings is copied whenever both
    /// objects exist. Metadata entries are copied only when both have a metadata collection and the
    /// source is not empty.
    /// </summary>
    internal static void CopyMetadata(KMLGeoObject object1, KMLGeoObject object2)
    {
        KMLMetadata targetMetadata = null;
        KMLMetadata sourceMetadata = null;
        if (object1 != null && object2 != null)
        {
            targetMetadata = object1.Metadata;
            sourceMetadata = object2.Metadata;
            object1.AgSettings = object2.AgSettings;
        }
        if (targetMetadata == null || sourceMetadata == null)
            return;
        if (sourceMetadata.Count <= 0)
            return;
        foreach (KeyValuePair<string, KMLMetaItem> keyValuePair in sourceMetadata)
        {
            // Only the key is upper-cased before the comparison, so a key is skipped when its
            // upper-case form equals one of the three resource strings exactly. Skipped keys are
            // not copied.
            string upper = keyValuePair.Key.ToUpper();
            if (upper != ResourceStringTable.GetString(14426) && upper != ResourceStringTable.GetString(14439) && upper != ResourceStringTable.GetString(14444))
                targetMetadata.Add(keyValuePair.Key, keyValuePair.Value);
        }
    }

    /// <summary>
    /// Simplifies the selected polylines and polygons with the given tolerance and rebuilds each
    /// processed overlay with a new sequence number. The result is true when at least one shape was
    /// processed.
    /// </summary>
    internal bool SimplifyGeometry(Overlay[] childList, int sequence, double tolerance)
    {
        bool flag = false;
        SequenceNumber Bounds = new SequenceNumber(sequence);
        for (int index = 0; index < selectedItems.Count; index++)
        {
            KmlStyleHolder item = selectedItems[index];
            KMLPolyline kmlPolyline = item.Geometry as KMLPolyline;
            if (kmlPolyline != null)
            {
                // Polylines with two points or fewer are left as they are.
                if (kmlPolyline.Points == null || kmlPolyline.Points.Count <= 2)
                    continue;
                int cUID = item.Priority;
                KMLStyle kmlStyle = item.Appearance;
                kmlPolyline.Points = JallaDex.Mathematics.ApproximationLine(kmlPolyline.Points, tolerance);
                childList[cUID] = Overlay.Create((KMLGeoObject)kmlPolyline, kmlStyle, Bounds);
                flag = true;
                continue;
            }
            KMLPolygon kmlPolygon = item.Geometry as KMLPolygon;
            // Polygons with three outer vertices or fewer are skipped entirely, and their holes
            // are not simplified either.
            if (kmlPolygon == null || kmlPolygon.Points == null || kmlPolygon.Points.Count <= 3)
                continue;
            int polygonUID = item.Priority;
            KMLStyle polygonStyle = item.Appearance;
            List<KMLSinglePoint> asolutPoints = new List<KMLSinglePoint>(kmlPolygon.Points);
            // The first vertex is appended so the closing edge takes part in the simplification,
            // and the last element is removed afterwards to reopen the ring. The result replaces
            // the ring only when more than two vertices remain, so a polygon never collapses to a
            // line.
            asolutPoints.Add(asolutPoints[0]);
            asolutPoints = JallaDex.Mathematics.ApproximationLine(asolutPoints, tolerance);
            asolutPoints.RemoveAt(asolutPoints.Count - 1);
            if (asolutPoints.Count > 2)
                kmlPolygon.Points = asolutPoints;
            if (kmlPolygon.Holes != null)
            {
                for (int i = 0; i < kmlPolygon.Holes.Count; i++)
                {
                    // Holes follow the same close, simplify and reopen steps, but only holes with
                    // more than three vertices are processed.
                    if (kmlPolygon.Holes[i].Count > 3)
                    {
                        List<KMLSinglePoint> aHolesabsolutPoints = new List<KMLSinglePoint>(kmlPolygon.Holes[i]);
                        aHolesabsolutPoints.Add(aHolesabsolutPoints[0]);
                        aHolesabsolutPoints = JallaDex.Mathematics.ApproximationLine(aHolesabsolutPoints, tolerance);
                        aHolesabsolutPoints.RemoveAt(aHolesabsolutPoints.Count - 1);
                        if (aHolesabsolutPoints.Count > 2)
                            kmlPolygon.Holes[i] = aHolesabsolutPoints;
                    }
                }
            }
            // The polygon's overlay is rebuilt even when no ring was replaced.
            childList[polygonUID] = Overlay.Create((KMLGeoObject)kmlPolygon, polygonStyle, Bounds);
            flag = true;
        }
        return flag;
    }

    /// <summary>
    /// Writes each selected polyline and polygon to its own file in the folder, skipping other
    /// geometry types. The shape's name is used as the file name when IsValidFileName accepts it,
    /// otherwise a random name is used. A resource-string suffix is appended to either. A failed
    /// export sets the result to false, but the remaining shapes are still written.
    /// </summary>
    internal bool ValidateFileNames(string folder)
    {
        bool success = true;
        char[] invalidChars = Path.GetInvalidFileNameChars();
        for (int index = 0; index < selectedItems.Count; index++)
        {
            KmlStyleHolder item = selectedItems[index];
            KMLPolyline kmlPolyline = item.Geometry as KMLPolyline;
            if (kmlPolyline != null)
            {
                string polylineFile = IsValidFileName(kmlPolyline.Name, invalidChars) ? kmlPolyline.Name : Path.GetRandomFileName();
                polylineFile += ResourceStringTable.GetString(14455);
                polylineFile = Path.Combine(folder, polylineFile);
                if (!PolylineItem.ExportToFile(polylineFile, kmlPolyline, item.Appearance))
                    success = false;
                continue;
            }
            KMLPolygon kmlPolygon = item.Geometry as KMLPolygon;
            if (kmlPolygon == null)
                continue;
            string polygonFile = IsValidFileName(kmlPolygon.Name, invalidChars) ? kmlPolygon.Name : Path.GetRandomFileName();
            polygonFile += ResourceStringTable.GetString(14455);
            polygonFile = Path.Combine(folder, polygonFile);
            if (!PolygonShape.ExportPolygon(polygonFile, kmlPolygon, item.Appearance))
                success = false;
        }
        return success;
    }

    /// <summary>
    /// The pattern is built from two resource strings around the escaped invalid characters. A name
    /// counts as valid when the pattern does not match it.
    /// </summary>
    private bool IsValidFileName(string name, char[] invalidChars)
    {
        Regex regex = new Regex(ResourceStringTable.GetString(14457) + Regex.Escape(new string(invalidChars)) + ResourceStringTable.GetString(14459));
        return !regex.IsMatch(name);
    }

    /// <summary>
    /// Collects geometry errors for the selection. Polygons are checked for self-intersection and
    /// repeated vertices in the outer ring and every hole, and polylines for repeated vertices.
    /// Every pair of selected polygons is then checked for crossing outer rings. The result carries
    /// the error array, or null when there are no errors. Its flag is true only when nothing was
    /// found and at least one polygon or polyline was checked, so a selection of only points gives
    /// null and false.
    /// </summary>
    internal ItemGroup ValidateGeometry()
    {
        List<ErrorMarker> errors = new List<ErrorMarker>();
        int checkedCount = 0;
        List<KmlStyleHolder> polygons = new List<KmlStyleHolder>();
        for (int index = 0; index < selectedItems.Count; index++)
        {
            KmlStyleHolder item = selectedItems[index];
            KMLPolygon kmlPolygon = item.Geometry as KMLPolygon;
            if (kmlPolygon != null)
            {
                polygons.Add(item);
                checkedCount++;
                List<KMLSinglePoint> intersections = JallaDex.Mathematics.IsPolygonSelfIntersection(kmlPolygon.Points);
                if (intersections != null)
                {
                    for (int i = 0; i < intersections.Count; i++)
                        errors.Add(new ErrorMarker(kmlPolygon.Name, TypeErrorCheckFigure.Intersection, intersections[i]));
                }
                List<List<KMLSinglePoint>> holes = kmlPolygon.Holes;
                if (holes != null && holes.Count > 0)
                {
                    for (int h = 0; h < holes.Count; h++)
                    {
                        intersections = JallaDex.Mathematics.IsPolygonSelfIntersection(holes[h]);
                        if (intersections != null)
                        {
                            for (int i = 0; i < intersections.Count; i++)
                                errors.Add(new ErrorMarker(kmlPolygon.Name, TypeErrorCheckFigure.Intersection, intersections[i]));
                        }
                    }
                }
                List<KMLSinglePoint> duplicates = JallaDex.Mathematics.IsPolygonContainsDuplicateVertices(kmlPolygon.Points);
                if (duplicates != null)
                {
                    for (int i = 0; i < duplicates.Count; i++)
                        errors.Add(new ErrorMarker(kmlPolygon.Name, TypeErrorCheckFigure.RepeatingPoint, duplicates[i]));
                }
                holes = kmlPolygon.Holes;
                if (holes != null && holes.Count > 0)
                {
                    for (int h = 0; h < holes.Count; h++)
                    {
                        duplicates = JallaDex.Mathematics.IsPolygonContainsDuplicateVertices(holes[h]);
                        if (duplicates != null)
                        {
                            for (int i = 0; i < duplicates.Count; i++)
                                errors.Add(new ErrorMarker(kmlPolygon.Name, TypeErrorCheckFigure.RepeatingPoint, duplicates[i]));
                        }
                    }
                }
            }
            else
            {
                KMLPolyline kmlPolyline = item.Geometry as KMLPolyline;
                if (kmlPolyline != null)
                {
                    checkedCount++;
                    List<KMLSinglePoint> duplicates = JallaDex.Mathematics.IsPolylineContainsDuplicateVertices(kmlPolyline.Points);
                    if (duplicates != null)
                    {
                        for (int i = 0; i < duplicates.Count; i++)
                            errors.Add(new ErrorMarker(kmlPolyline.Name, TypeErrorCheckFigure.RepeatingPoint, duplicates[i]));
                    }
                }
            }
        }
        if (polygons.Count > 1)
        {
            // Each unordered pair is tested once. For example, three polygons give the pairs (0,
            // 1), (0, 2) and (1, 2). Each crossing is labelled with both names joined by a
            // resource string.
            for (int first = 0; first < polygons.Count - 1; first++)
            {
                KMLPolygon firstPolygon = polygons[first].Geometry as KMLPolygon;
                for (int second = first + 1; second < polygons.Count; second++)
                {
                    KMLPolygon secondPolygon = polygons[second].Geometry as KMLPolygon;
                    List<KMLSinglePoint> crossPoints = JallaDex.Mathematics.IsCrossPolygonePoints(firstPolygon.Points, secondPolygon.Points);
                    if (crossPoints != null)
                    {
                        for (int i = 0; i < crossPoints.Count; i++)
                            errors.Add(new ErrorMarker(firstPolygon.Name + ResourceStringTable.GetString(14725) + secondPolygon.Name, TypeErrorCheckFigure.CrossPolygones, crossPoints[i]));
                    }
                }
            }
        }
        ErrorMarker[] result = errors.Count > 0 ? errors.ToArray() : null;
        return new ItemGroup(result, result == null && checkedCount > 0);
    }

    /// <summary>
    /// Builds a new polygon from a polyline with at least three points, or returns null. The ring
    /// is closed for ApproximationLineOnlyDuplicate and reopened afterwards. If two or fewer
    /// vertices remain, a copy of the original points is used instead. The name, style ID,
    /// AgSettings and filtered metadata are carried over.
    /// </summary>
    internal static KMLGeoObject ConvertPolylineToPolygon(KMLGeoObject kmlGeoObject)
    {
        KMLPolyline kmlPolyline = kmlGeoObject as KMLPolyline;
        if (kmlPolyline == null)
            return null;
        if (kmlPolyline.Points == null || kmlPolyline.Points.Count <= 2)
            return null;
        KMLPolygon kmlPolygon = new KMLPolygon();
        kmlPolygon.Name = kmlPolyline.Name;
        List<KMLSinglePoint> points = new List<KMLSinglePoint>(kmlPolyline.Points);
        points.Add(points[0]);
        points = JallaDex.Mathematics.ApproximationLineOnlyDuplicate(points);
        points.RemoveAt(points.Count - 1);
        kmlPolygon.Points = points.Count > 2 ? points : new List<KMLSinglePoint>(kmlPolyline.Points);
        kmlPolygon.StyleID = kmlPolyline.StyleID;
        // CopyMetadata copies entries only into an existing collection, so one is created first
        // when missing.
        if (kmlPolygon.Metadata == null)
            kmlPolygon.Metadata = new KMLMetadata();
        CopyMetadata(kmlPolygon, kmlPolyline);
        return kmlPolygon;
    }

    /// <summary>
    /// Saves clones of the selected supported geometries and their styles as a new KML file. The
    /// file's name is taken from the path without its extension.
    /// </summary>
    internal bool ExportToKml(string path)
    {
        try
        {
            KMLFile kmlFile = new KMLFile(Path.GetFileNameWithoutExtension(path), Array.Empty<KMLBaseObject>());
            for (int index = 0; index < selectedItems.Count; index++)
            {
                KmlStyleHolder item = selectedItems[index];
                if (!Overlay.IsSupported(item.Geometry))
                    continue;
                // Clones are used so the exported file shares no objects with the editor.
                // EnsureStyleInFile reuses an equal style already added instead of adding another.
                KMLStyle kmlStyle = item.Appearance.Clone() as KMLStyle;
                KMLGeoObject geoObject = item.Geometry.Clone() as KMLGeoObject;
                EnsureStyleInFile(kmlFile, geoObject, kmlStyle);
                kmlFile.Items.Add(geoObject);
            }
            // When no selected geometry is supported, nothing is written and the result is false.
            if (kmlFile.Items.Count <= 0)
                return false;
            kmlFile.CleanupStyles();
            kmlFile.ToXDocument().Save(path);
            return true;
        }
        catch (Exception ex)
        {
            // Trace output is compiled in because TRACE is defined at the top of the file.
            Trace.WriteLine(ResourceStringTable.GetString(14727) + ex.Message);
            return false;
        }
    }
}
