/*
 * Manages a selection of KML features shown as an overlay array that is kept in step with the
 * items of a KML folder. Each selected entry is a KmlStyleHolder that carries its index into the
 * overlay array (Priority), its working geometry and style, and the original geometry and style.
 * TryEditFeature builds the selection. TryCommitEdit and TryEndEdit write the selection back into
 * both the array and the folder, and push every changed entry onto the undo stack. TryDiscardEdit
 * either reverts the live selection or pops and reverses one stack entry. Whenever folder items
 * change, shell.ApplyNodeChanges is called so the shell sees the new items and styles.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JallaDex;
using AGInterfaces;
using KML;
using GeoClasses;

namespace JallaDex.UI
{
    internal class KmlFeatureEditor : KmlObjectEditor
    {
        /// <summary>
        /// Starts in Parameters mode with both isLocked and isDirty already set to true.
        /// </summary>
        internal KmlFeatureEditor() : base(ChpEditMode.Parameters)
        {
            isLocked = true;
            isDirty = true;
        }
        #region Protected functions

        /// <summary>
        /// Works in one of two ways. With a live selection, it rebuilds each selected overlay from
        /// its original geometry and style and clears the selection, without touching the folder,
        /// the stack or the shell. With no selection, it pops exactly one stack entry and reverses
        /// it. It returns false only when there is nothing to undo.
        /// </summary>
        internal override bool TryDiscardEdit(ref Overlay[] objList, KMLFile file, Stack<KmlStyleHolder> nodeParams, IAutoGRAPHShell shell)
        {
            if (selectedItems.Count > 0)
            {
                for (int item = 0; item < selectedItems.Count; item++)
                {
                    KmlStyleHolder selected = selectedItems[item];
                    objList[selected.Priority] = Overlay.Create(selected.Original, selected.OriginalStyle, null);
                }
                selectedItems.Clear();
                return true;
            }
            //--------------------------------
            if (nodeParams.Count <= 0)
                return false;
            KmlStyleHolder node = nodeParams.Pop();
            // Priority is the overlay index recorded when the entry was pushed, so entries must be
            // popped in reverse push order for these indexes to still line up with objList.
            int index = node.Priority;
            //--------------------------------
            if (node.Container == LayerKind.Added)
            {
                // An Added entry is undone by dropping its overlay and its geometry. For example,
                // objList [A,B,C] with Priority 1 becomes [A,C].
                List<Overlay> tmpList = new List<Overlay>(objList);
                tmpList.RemoveAt(index);
                objList = tmpList.ToArray();
                //--------------------------------
                ((KMLFolder)file).Items.Remove(node.Geometry);
            }
            else
            {
                KMLGeoObject obj = node.Original;
                KMLStyle style = node.OriginalStyle;
                if (node.Container == LayerKind.Removed)
                {
                    // A Removed entry goes back into objList at its recorded index. Its folder
                    // copy is appended to the end of Items, so folder order can then differ from
                    // overlay order.
                    List<Overlay> tmpList = new List<Overlay>(objList);
                    tmpList.Insert(index, Overlay.Create(obj, style, null));
                    objList = tmpList.ToArray();
                    //--------------------------------
                    ((KMLFolder)file).Items.Add(obj);
                }
                else
                {
                    // For a modified entry, the folder holds the committed node.Geometry
                    // (TryCommitEdit put it there in place of Original), so that reference is what
                    // gets looked up and swapped back.
                    objList[index] = Overlay.Create(obj, style, null);
                    int _index = ((KMLFolder)file).Items.IndexOf(node.Geometry);
                    ((KMLFolder)file).Items[_index] = obj;
                }
                //--------------------------------
                EnsureStyleInFile(file, obj, style);
            }
            //--------------------------------
            shell.ApplyNodeChanges(file.ID, file.Items, file.Styles);
            //--------------------------------
            return true;
        }

        /// <summary>
        /// Returns false only for an empty selection, and otherwise true even when nothing changed.
        /// Changes are built in tmpList and copied into objList at the end, so
        /// objList[node.Priority] still reads the pre-commit array throughout the loop.
        /// </summary>
        internal override bool TryCommitEdit(ref Overlay[] objList, KMLFile file, Stack<KmlStyleHolder> nodeParams, IAutoGRAPHShell shell)
        {
            if (selectedItems.Count <= 0)
                return false;
            //--------------------------------
            bool found = false;
            List<Overlay> tmpList = new List<Overlay>(objList);
            //--------------------------------
            for (int item = 0; item < selectedItems.Count; item++)
            {
                Boolean chg = false;
                KmlStyleHolder node = selectedItems[item];
                Overlay current = objList[node.Priority];
                // Earlier iterations may have removed overlays from tmpList, so the position is
                // re-found by reference. For example, with entries at 1 and 3 where the first is
                // removed, the second is found at 2, and Priority is updated so that undo uses the
                // shifted index.
                int index = tmpList.IndexOf(current);
                node.Priority = index;
                KMLGeoObject obj = node.Geometry;
                KMLStyle style = node.Appearance;
                KMLGeoObject simpleObject = node.Original;
                KMLStyle simpleStyle = node.OriginalStyle;
                if (Overlay.IsSupported(obj))
                {
                    // A style change first makes sure the new style exists in the file, then marks
                    // the entry as changed.
                    if (!style.IsEqual(simpleStyle))
                    {
                        EnsureStyleInFile(file, obj, style);
                        chg = true;
                    }
                    if (!obj.IsEqual(simpleObject))
                        chg = true;
                    if (chg == true)
                    {
                        // Changed geometry has its degenerate holes removed and its bounds
                        // recomputed into Tag before it replaces the overlay. The folder entry is
                        // located by the Original reference, which is still what the folder holds
                        // at this point.
                        RemoveDegenerateHoles(obj);
                        obj.Tag = ComputeBounds(obj, obj.Tag as GeoPointState);
                        tmpList[index] = Overlay.Create(obj, style, null);
                        int rootIndex = ((KMLFolder)file).Items.IndexOf(simpleObject);
                        ((KMLFolder)file).Items[rootIndex] = obj;
                    }
                    else
                    {
                        // When nothing changed, the overlay is rebuilt from the originals with a
                        // null third argument, unlike the circle value used while the item was
                        // selected.
                        tmpList[index] = Overlay.Create(simpleObject, simpleStyle, null);
                    }
                }
                else
                {
                    // An unsupported geometry is deleted outright. drawingContext.Index is
                    // re-pointed by reference so it follows its overlay across the shift. If the
                    // deleted overlay is the one it pointed to, IndexOf returns -1.
                    Overlay itemSO = drawingContext != null ? tmpList[drawingContext.Index] : null;
                    tmpList.Remove(current);
                    if (itemSO != null)
                        drawingContext.Index = tmpList.IndexOf(itemSO);
                    ((KMLFolder)file).Items.Remove(simpleObject);
                    // Marked Removed so that TryDiscardEdit reinserts it at the recorded Priority.
                    node.Container = LayerKind.Removed;
                    chg = true;
                }
                if (chg == true)
                {
                    // Only entries with a change are pushed, and the shell is notified only if at
                    // least one entry was pushed.
                    nodeParams.Push(node);
                    found = true;
                }
            }
            objList = tmpList.ToArray();
            //--------------------------------
            if (found == true)
                shell.ApplyNodeChanges(file.ID, file.Items, file.Styles);
            //--------------------------------
            return true;
        }

        /// <summary>
        /// Compares working and original values entry by entry and stops at the first geometry or
        /// style difference. An empty selection yields false.
        /// </summary>
        internal override bool IsModified()
        {
            for (int item = 0; item < selectedItems.Count; item++)
            {
                KmlStyleHolder node = selectedItems[item];
                KMLGeoObject geoObj = node.Geometry;
                KMLStyle style = node.Appearance;
                //--------------------------------
                KMLGeoObject nodeObj = node.Original;
                KMLStyle nodeStyle = node.OriginalStyle;

                if (geoObj.IsEqual(nodeObj) == false)
                    return true;
                if (style.IsEqual(nodeStyle) == false)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// The incoming obj and style are overwritten from objList before use. Without a
        /// drawingContext, any selection is committed and cleared and the method returns false.
        /// With no selection or with hasParent, the target overlay is added to the selection.
        /// Otherwise the current selection is committed and replaced by the target alone.
        /// </summary>
        internal override bool TryEditFeature(ref Overlay[] objList, KMLFile file, Stack<KmlStyleHolder> nodeParams, IAutoGRAPHShell shell,
                bool hasParent, KMLGeoObject obj, KMLStyle style, SequenceNumber circle)
        {
            if (drawingContext == null)
            {
                if (selectedItems.Count > 0)
                {
                    TryCommitEdit(ref objList, file, nodeParams, shell);
                    selectedItems.Clear();
                }
                return false;
            }
            //------------------------
            if (selectedItems.Count == 0 || hasParent)
            {
                int idx = drawingContext.Index;
                // Selecting an index that is already in the selection is refused with false, so
                // the selection never holds duplicates.
                if (ContainsIndex(idx))
                    return false;
                obj = objList[idx].GeoObject;
                style = objList[idx].Style;
                selectedItems.Add(new KmlStyleHolder(idx, obj, style));
                // The selected overlay is rebuilt with circle, while commit and discard rebuild
                // overlays with null.
                objList[idx] = Overlay.Create(obj, style, circle);
                return true;
            }
            //------------------------
            TryCommitEdit(ref objList, file, nodeParams, shell);
            selectedItems.Clear();
            int index = drawingContext.Index;
            obj = objList[index].GeoObject;
            style = objList[index].Style;
            selectedItems.Add(new KmlStyleHolder(index, obj, style));
            objList[index] = Overlay.Create(obj, style, circle);
            return true;
        }

        /// <summary>
        /// Deletes every selected feature from objList and the folder, pushing each entry as
        /// Removed so that repeated discards restore them one by one. The selection itself is not
        /// cleared here.
        /// </summary>
        internal override bool TryEndEdit(ref Overlay[] objList, KMLFile file, Stack<KmlStyleHolder> nodeParams, IAutoGRAPHShell shell)
        {
            if (selectedItems.Count <= 0)
                return false;
            //--------------------------------
            List<Overlay> tmpList = new List<Overlay>(objList);
            for (int item = 0; item < selectedItems.Count; item++)
            {
                KmlStyleHolder node = selectedItems[item];
                Overlay nodeObj = objList[node.Priority];
                // Priority is recorded as the position in tmpList at the moment of removal, so
                // reverse-order reinsertion rebuilds the list. For example, selecting B and D in
                // [A,B,C,D] records B at 1 and D at 2, leaving [A,C]. Popping D inserts at 2
                // giving [A,C,D], then B at 1 gives [A,B,C,D].
                node.Priority = tmpList.IndexOf(nodeObj);
                tmpList.Remove(nodeObj);
                ((KMLFolder)file).Items.Remove(node.Original);
                node.Container = LayerKind.Removed;
                //--------------------------------
                nodeParams.Push(node);
            }
            //--------------------------------------------
            objList = tmpList.ToArray();
            //--------------------------------------------
            shell.ApplyNodeChanges(file.ID, file.Items, file.Styles);
            //--------------------------------------------
            return true;
        }

        /// <summary>
        /// Derives selection facts in one pass and copies them into a MapEditState. radius and
        /// exterior stay -1 unless a valid point or a polyline is found, and only the first such
        /// item counts.
        /// </summary>
        internal override MapEditState BuildEditResult(Stack<KmlStyleHolder> editStack, Overlay[] objList, bool hasModuleParent, KmlPlacemark[] nCoordinates, KmlObjectEntry use,
            double lon, double lat)
        {
            bool hasChanges = IsModified();
            bool hasHoles = false, disjoint = false, canMerge = true, allSupported = true, allPoints = true;
            bool noPoints = true, allPolylines = true, noPolylines = true;
            int radius = -1, exterior = -1;
            //--------------------------------
            if (selectedItems.Count > 0)
            {
                if (selectedItems.Count == 1)
                {
                    KMLPolygon polygon = selectedItems[0].Geometry as KMLPolygon;
                    // hasHoles is set only for a single selected polygon whose Holes list is
                    // non-empty.
                    hasHoles = polygon != null && polygon.Holes != null && polygon.Holes.Count > 0;
                }
                else if (selectedItems.Count == 2)
                {
                    KMLGeoObject first = selectedItems[0].Geometry;
                    KMLGeoObject second = selectedItems[1].Geometry;
                    // disjoint is checked only for exactly two items, and only if both have a
                    // valid ring. It compares the bounds of their overlays.
                    if (PolygonShape.HasValidRing(first) && PolygonShape.HasValidRing(second))
                        disjoint = objList[selectedItems[0].Priority].IsBoundsDisjoint(objList[selectedItems[1].Priority]);
                }
                //--------------------------------
                canMerge = selectedItems.Count > 1 && PolygonShape.HasValidRing(selectedItems[0].Geometry);
                Overlay firstOverlay = objList[selectedItems[0].Priority];
                for (int item = 0; item < selectedItems.Count; item++)
                {
                    KMLGeoObject geo = selectedItems[item].Geometry;
                    if (canMerge && item > 0)
                    {
                        if (!PolygonShape.HasValidRing(geo) || !firstOverlay.IsContainedBy(objList[selectedItems[item].Priority]))
                            canMerge = false;
                    }
                    // The all and no flags start true and are latched false by the first item that
                    // breaks them. The guards skip needless re-checks once a flag is false.
                    if (allSupported)
                        allSupported = Overlay.IsSupported(geo);
                    if (noPoints)
                        noPoints = !(geo is KMLPoint);
                    if (radius == -1)
                    {
                        KMLPoint point = geo as KMLPoint;
                        if (IsValidPoint(point))
                            radius = point.Radius;
                    }
                    if (allPoints)
                        allPoints = geo is KMLPoint;
                    if (exterior == -1)
                    {
                        KMLPolyline polyline = geo as KMLPolyline;
                        if (polyline != null)
                            exterior = polyline.Exterior;
                    }
                    if (allPolylines)
                        allPolylines = geo is KMLPolyline;
                    if (noPolylines)
                        noPolylines = !(geo is KMLPolyline);
                }
            }
            else
            {
                // With nothing selected, every all and no flag is forced false, so an empty
                // selection never counts as all points or all polylines.
                allPolylines = false;
                noPolylines = false;
                allPoints = false;
                noPoints = false;
                allSupported = false;
                canMerge = false;
            }
            //--------------------------------
            PointDouble referencePoint = GetReferencePoint();
            // The flags are stored under differently named properties. IsLocked holds
            // allSupported, IsRecording holds disjoint, IsEnabled holds canMerge, IsSelected holds
            // hasHoles, HoverIndex holds the first polyline's Exterior and SelectedIndex holds the
            // first valid point's Radius.
            MapEditState state = new MapEditState() { IsLocked = allSupported };
            state.IsEditing = nCoordinates != null && selectedItems.Count == 0;
            state.IsLoaded = hasChanges;
            // IsDirty is also true while anything is selected or any undo entry remains, even if
            // IsModified reports no difference.
            state.IsDirty = hasChanges || editStack.Count > 0 || selectedItems.Count > 0;
            state.IsVisible = selectedItems.Count > 0;
            state.IsRecording = disjoint;
            state.IsResizing = selectedItems.Count == 2 && allPolylines;
            state.IsEnabled = canMerge;
            state.IsSelected = hasHoles;
            state.IsDragging = selectedItems.Count == 1 && selectedItems[0].Geometry is KMLPolyline;
            state.IsHighlighted = selectedItems.Count > 0 && !noPoints;
            state.IsExpanded = selectedItems.Count > 0 && !noPolylines;
            state.IsHidden = activeSketch != null;
            state.IsRotating = !allPoints && activeSketch == null && selectedItems.Count > 0;
            // The activeSketch null check must come before HasSingleSegment() so the call is never made on
            // null.
            state.IsActive = selectedItems.Count == 1 && allPolylines && activeSketch != null && activeSketch.HasSingleSegment();
            state.IsMoving = !allPoints && selectedItems.Count > 0;
            state.IsPinned = selectedItems.Count > 0;
            state.IsFrozen = !allPoints && selectedItems.Count > 0;
            state.EndPoint = referencePoint;
            // StartPoint holds the caller's lon and lat, and EndPoint holds the reference point
            // from GetReferencePoint.
            state.StartPoint = new PointDouble() { Longitude = lon, Latitude = lat };
            state.HoverIndex = exterior;
            state.SelectedIndex = radius;
            // Falls back to Guid.Empty when use or its geometry is null. Otherwise the geometry is
            // cast to KMLBaseObject to read its ID.
            state.Identifier = use != null && use.Geometry != null ? ((KMLBaseObject)use.Geometry).ID : Guid.Empty;
            state.IsZoomed = hasModuleParent;
            return state;
        }

        internal override void PublishResult(ref Overlay[] objList, IAutoGRAPHShell shell, KMLFile file, Stack<KmlStyleHolder> nodeParams, KMLGeoObject obj, KMLStyle style, SequenceNumber circle)
        {
            // Building the entries for a single geometry and style is handed to
            // ShapeEditMode.BuildEntries.
            ShapeEditMode.BuildEntries(ref objList, shell, file, nodeParams, obj, style);
        }


        internal override void PublishResult(ref Overlay[] objList, IAutoGRAPHShell shell, KMLFile file, Stack<KmlStyleHolder> nodeParams, KMLGeoObjectKMLStyle[] objStyleList, SequenceNumber circle)
        {
            // Building the entries for a list of geometry and style pairs is handed to
            // ShapeEditMode.BuildEntriesFromStyles.
            ShapeEditMode.BuildEntriesFromStyles(ref objList, shell, file, nodeParams, objStyleList);
        }

        /// <summary>
        /// All or nothing: returns null when the selection is empty or any selected geometry is
        /// unsupported. Otherwise it returns one placemark per item in selection order.
        /// </summary>
        internal override KmlPlacemark[] BuildPlacemarks()
        {
            List<KmlPlacemark> retList = new List<KmlPlacemark>();
            for (int item = 0; item < selectedItems.Count; item++)
            {
                KmlStyleHolder node = selectedItems[item];
                KMLGeoObject geo = node.Geometry;
                if (!Overlay.IsSupported(geo))
                {
                    retList.Clear();
                    break;
                }
                retList.Add(new KmlPlacemark(geo, node.Appearance));
            }
            if (retList.Count > 0)
                return retList.ToArray();
            //--------------------------------
            return null;
        }

        internal override bool IsEditable()
        {
            return (selectedItems.Count > 0);
        }

        internal override KMLGeoObjectKMLStyle[] BuildHandles(Overlay[] objList, SequenceNumber circle)
        {
            // Turns the holes of one selected polygon into standalone polygons. As a side effect,
            // the selected polygon's Holes is replaced with an empty list and its overlay is
            // rebuilt, so a polygon with two holes yields a two-element array and keeps none
            // itself.
            if (selectedItems.Count != 1)
                return null;
            //--------------------------------
            KMLPolygon poly1 = selectedItems[0].Geometry as KMLPolygon;
            if (poly1 == null)
                return null;
            List<List<KMLSinglePoint>> holes = poly1.Holes;
            if (holes == null || holes.Count <= 0)
                return null;
            //--------------------------------
            KMLStyle style = selectedItems[0].Appearance;
            poly1.Holes = new List<List<KMLSinglePoint>>();
            int dataIndex = selectedItems[0].Priority;
            objList[dataIndex] = Overlay.Create(poly1, style, circle);
            //--------------------------------
            var retKMLList = new KMLGeoObjectKMLStyle[holes.Count];
            string name = poly1.Name;
            for (int index = 0; index < retKMLList.Length; index++)
            {
                var newStyle = new KMLStyle(style);
                // Each new polygon gets a fresh Guid, the source name and its own copy of the
                // style, so later style edits do not touch the other pieces.
                KMLPolygon polygon = new KMLPolygon(Guid.NewGuid(), name, newStyle, holes[index].ToArray());
                //--------------------------------
                retKMLList[index] = new KMLGeoObjectKMLStyle(polygon, newStyle);
            }
            //-----------------------------------
            return retKMLList;
        }

        internal override Guid GetToolGuid()
        {
            // The ID is returned only for a single selection; zero or several items give
            // Guid.Empty.
            if (selectedItems.Count == 1)
                return selectedItems[0].Geometry.ID;
            return Guid.Empty;
        }

        /// <summary>
        /// Hit test that reports whether any vertex of a selected point or multipoint geometry
        /// projects inside the rectangle. put.DrawPoint writes screen coordinates into the passed
        /// object, with Longitude used as x and Latitude as y. Bounds are strict, so a vertex
        /// exactly on an edge does not count.
        /// </summary>
        internal override bool TryOffsetVertex(MapViewport put, Object sender, int left, int top, int right, int bottom)
        {
            for (int item = 0; item < selectedItems.Count; item++)
            {
                KmlStyleHolder node = selectedItems[item];
                var mGeo = node.Geometry as KMLMultipointObject;
                if (mGeo != null)
                {
                    List<KMLSinglePoint> rPoints = mGeo.Points;
                    if (rPoints == null)
                        continue;
                    PointDouble screen = new PointDouble();
                    // One screen object is reused for every vertex, and the first vertex inside
                    // returns true at once.
                    foreach (KMLSinglePoint brp in rPoints)
                    {
                        put.DrawPoint(brp.Lat, brp.Lng, screen, sender);
                        if (left < screen.Longitude && screen.Longitude < right
                            && top < screen.Latitude && screen.Latitude < bottom)
                            return true;
                    }
                    continue;
                }
                //--------------------------------
                KMLPoint point = node.Geometry as KMLPoint;
                if (point == null) continue;
                PointDouble pointScreen = new PointDouble();
                put.DrawPoint(point.Lat, point.Lng, pointScreen, sender);
                if (left < pointScreen.Longitude && pointScreen.Longitude < right
                    && top < pointScreen.Latitude && pointScreen.Latitude < bottom)
                    return true;
            }
            //--------------------------------
            return false;
        }

        /// <summary>
        /// Merges exactly two selected polygons. The merged ring is accepted only if it has more
        /// than two points and its point count differs from both inputs. A result the same size as
        /// either input is rejected and null is returned.
        /// </summary>
        internal override KMLGeoObjectKMLStyle CreateHandle()
        {
            int ct = selectedItems.Count;
            if (ct == 2)
            {
                KmlStyleHolder node1 = selectedItems[0];
                KmlStyleHolder node2 = selectedItems[1];
                KMLPolygon polyNode1 = node1.Geometry as KMLPolygon;
                KMLPolygon polyNode2 = node2.Geometry as KMLPolygon;
                if (polyNode1 != null && polyNode2 != null)
                {
                    List<KMLSinglePoint> points = Mathematics.MergerPolygone(polyNode1.Points, polyNode2.Points);
                    if (points != null && points.Count > 2)
                        if (polyNode1.Points.Count != points.Count)
                            if (polyNode2.Points.Count != points.Count)
                            {
                                // The merged polygon takes its name, style ID and metadata from
                                // the first polygon, collects the holes of both inputs, and is
                                // paired with the first item's style.
                                KMLPolygon polygon = new KMLPolygon();
                                {
                                    polygon.Points = points;
                                    polygon.StyleID = polyNode1.StyleID;
                                    polygon.Name = polyNode1.Name;
                                    if (polygon.Metadata == null)
                                        polygon.Metadata = new KMLMetadata();
                                    //--------------------------------
                                    if (polyNode1.Holes != null)
                                        if (polyNode1.Holes.Count > 0)
                                            polygon.Holes.AddRange(polyNode1.Holes);
                                    if (polyNode2.Holes != null)
                                        if (polyNode2.Holes.Count > 0)
                                            polygon.Holes.AddRange(polyNode2.Holes);
                                    //--------------------------------
                                    CopyMetadata(polygon, polyNode1);
                                }
                                return new KMLGeoObjectKMLStyle(polygon, node1.Appearance);
                            }
                }
            }
            //--------------------------------
            return null;
        }

        /// <summary>
        /// Polyline counterpart of CreateHandle. Any non-null merge result is accepted, no size
        /// checks apply, and the first polyline supplies name, style ID, metadata and style.
        /// </summary>
        internal override KMLGeoObjectKMLStyle CreateSecondaryHandle()
        {
            int ct = selectedItems.Count;
            if (ct == 2)
            {
                KmlStyleHolder node1 = selectedItems[0];
                KmlStyleHolder node2 = selectedItems[1];
                KMLPolyline polyNode1 = node1.Geometry as KMLPolyline;
                KMLPolyline polyNode2 = node2.Geometry as KMLPolyline;

                if (polyNode1 != null && polyNode2 != null)
                {
                    List<KMLSinglePoint> points = Mathematics.MergerPolyline(polyNode1.Points, polyNode2.Points);
                    if (points != null)
                    {
                        KMLPolyline polyline = new KMLPolyline();
                        {
                            polyline.Points = points;
                            polyline.StyleID = polyNode1.StyleID;
                            polyline.Name = polyNode1.Name;
                            if (polyline.Metadata == null)
                                polyline.Metadata = new KMLMetadata();
                            CopyMetadata(polyline, polyNode1);
                        }
                        return new KMLGeoObjectKMLStyle(polyline, node1.Appearance);
                    }
                }
            }
            //--------------------------------
            return null;
        }

        /// <summary>
        /// Replaces each selected point's working geometry with a polygon computed from its
        /// position, Radius and zoomLevel. Original is left as it was, so a later commit sees a
        /// change. Points whose conversion yields null are skipped. Returns true if at least one
        /// point was converted.
        /// </summary>
        internal override bool TryApplyRadius(int zoomLevel, Overlay[] objList, SequenceNumber circle)
        {
            bool div = false;
            for (int item = 0; item < selectedItems.Count; item++)
            {
                KmlStyleHolder node = selectedItems[item];
                KMLPoint point = node.Geometry as KMLPoint;
                if (point == null) continue;
                List<KMLSinglePoint> points = Mathematics.ConvertPointToPolygone(point.Lat, point.Lng, point.Radius, zoomLevel);
                if (points == null) continue;
                KMLPolygon poly = new KMLPolygon();
                {
                    poly.Name = point.Name;
                    poly.Points = points;
                    poly.StyleID = point.StyleID;
                    //--------------------------------
                    if (point.Tag is GeoPointState)
                        poly.Tag = new GeoPointState(point.Tag as GeoPointState);
                    if (poly.Metadata == null)
                        poly.Metadata = new KMLMetadata();
                    CopyMetadata(poly, point);
                }
                node.Geometry = poly;
                objList[node.Priority] = Overlay.Create(node.Geometry, node.Appearance, circle);
                div = true;
            }
            return div;
        }

        /// <summary>
        /// Swaps each selected geometry for the result of ConvertPolylineToPolygon and rebuilds its
        /// overlay, skipping items for which that returns null. Returns true if any item was
        /// replaced.
        /// </summary>
        internal override bool ResetItems(Overlay[] objList, SequenceNumber circle)
        {
            bool div = false;
            for (int item = 0; item < selectedItems.Count; item++)
            {
                KmlStyleHolder node = selectedItems[item];
                KMLGeoObject geo = node.Geometry;
                KMLGeoObject converted = ConvertPolylineToPolygon(geo);
                if (converted == null) continue;
                //--------------------------------
                if (geo.Tag is GeoPointState)
                    converted.Tag = new GeoPointState(geo.Tag as GeoPointState);
                node.Geometry = converted;
                objList[node.Priority] = Overlay.Create(node.Geometry, node.Appearance, circle);
                div = true;
            }
            return div;
        }

        /// <summary>
        /// Splits one selected polyline at vertex selModule.Id into two new polylines that share
        /// that vertex. The split vertex must be interior and the line needs more than two points.
        /// For example, 5 points split at Id 2 give points 0..2 and 2..4. The selected polyline
        /// itself is not changed.
        /// </summary>
        internal override JallaDex.UI.KMLGeoObjectKMLStyle[] GetHandlesFor(RouteSegment selModule)
        {
            if (selectedItems.Count == 1 && selModule != null)
            {
                {
                    KmlStyleHolder node = selectedItems[0];
                    KMLPolyline obj = node.Geometry as KMLPolyline;
                    if (obj != null)
                    {
                        List<KMLSinglePoint> points = obj.Points;
                        if (points != null)
                            if (points.Count > 2)
                            {
                                int sel = selModule.Id;
                                if (sel > 0 && sel < points.Count - 1)
                                {
                                    var style = node.Appearance;
                                    string name = obj.Name;
                                    // GetRange(0, sel + 1) ends at the split vertex and
                                    // GetRange(sel, Count - sel) starts at it, which is how both
                                    // halves include it.
                                    List<KMLSinglePoint> newPointsBefore = points.GetRange(0, sel + 1);
                                    List<KMLSinglePoint> newPointsAfter = points.GetRange(sel, points.Count - sel);
                                    KMLStyle styleBefore = new KMLStyle(style);
                                    {
                                        // Each half gets a fresh Guid, its own style copy, the
                                        // source Exterior and the source metadata, so the two
                                        // pieces can be edited independently.
                                        KMLPolyline newObjectBefore = new KMLPolyline(Guid.NewGuid(), name, styleBefore, newPointsBefore);
                                        {
                                            newObjectBefore.Exterior = obj.Exterior;
                                            if (newObjectBefore.Metadata == null)
                                                newObjectBefore.Metadata = new KMLMetadata();
                                            CopyMetadata(newObjectBefore, obj);
                                        }
                                        KMLStyle styleNext = new KMLStyle(style);
                                        {
                                            KMLPolyline newObjectAfter = new KMLPolyline(Guid.NewGuid(), name, styleNext, newPointsAfter);
                                            {
                                                newObjectAfter.Exterior = obj.Exterior;
                                                if (newObjectAfter.Metadata == null)
                                                    newObjectAfter.Metadata = new KMLMetadata();
                                                CopyMetadata(newObjectAfter, obj);
                                            }
                                            var ret = new KMLGeoObjectKMLStyle[2];
                                            ret[0] = new KMLGeoObjectKMLStyle(newObjectBefore, styleBefore);
                                            ret[1] = new KMLGeoObjectKMLStyle(newObjectAfter, styleNext);
                                            return ret;
                                        }
                                    }
                                }
                            }
                    }
                }
            }
            //--------------------------------
            return null;
        }
        #endregion
    }
}
