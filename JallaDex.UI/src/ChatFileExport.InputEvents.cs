/*
 * Routes mouse and keyboard input for a map editing host to its edit engine and feature overlays.
 * A move either drags the pending sketch or the selected feature, stretches the rubber-band frame
 * during a context press, or only updates the cursor while hovering. A release then either
 * finishes a click (create a point, toggle selection), ends a rubber-band drag (remove a vertex or
 * build a handle set), or opens the context menu. A left click completes an unfinished pending
 * sketch. Keys map to editing commands. The handlers share IsMouseDown, IsContextRequested,
 * IsDragging, MouseDownX/MouseDownY, Engine.pendingSketch, Engine.activeSketch and the Features2
 * overlay array.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using JallaDex;
using DevExpress.XtraBars;
using GeoClasses;

internal partial class ChatFileExport : ShellHost
{
    #region Input handlers

    /// <summary>
    /// Mouse move handler: drags the edited object, stretches the selection frame
    /// and updates the cursor
    /// </summary>
    /// <param name="e">Event data mouse</param>
    /// <param name="mapView">Map view</param>
    /// <returns>true: is processed;
    /// false is unprocessed</returns>
    internal override bool OnMouseMove(MouseEventArgs e, MapViewport mapView)
    {
        // An inactive or hidden host does not take the event, so it returns false and the event
        // can go on to other handlers.
        if (!IsActive)
            return false;
        if (!IsVisible)
            return false;
        // Any move sets this flag, even with no button held. OnMouseUp reads it to tell a click
        // from a drag, so a create or select click only happens when no move event arrived after
        // the press.
        IsDragging = true;
        if (IsMouseDown)
        {
            // The offsets are incremental because the stored position is replaced by the current
            // one below. For example, a press at (100,50) followed by moves to (104,53) and
            // (110,53) gives offsets (4,3) and then (6,0).
            int offsetX = e.X - MouseDownX;
            int offsetY = e.Y - MouseDownY;
            MouseDownX = e.X;
            MouseDownY = e.Y;
            // The result is -1 when there is no Engine or when GetSingleItemIndex reports no
            // index. In that case the plain move path below is taken.
            int selectedIndex = Engine != null ? Engine.GetSingleItemIndex() : -1;
            if (selectedIndex != -1)
            {
                // A pending sketch takes priority over moving the feature through the drawing
                // context.
                if (Engine.pendingSketch != null)
                {
                    RouteSegmentSet sketch = Engine.pendingSketch;
                    // Segments[0] is read without a check, so a pending sketch must hold at least
                    // one segment.
                    RouteSegment first = sketch.Segments[0];
                    if (sketch.IsClosed)
                    {
                        object layerData = mapView.GetLayerData();
                        // For a complete closed sketch, all of its segments are translated by the
                        // move offset. Otherwise only the first segment's point follows the
                        // cursor.
                        if (sketch.IsComplete)
                        {
                            Engine.TransformPoints(sketch.Segments, mapView, layerData, offsetX, offsetY);
                        }
                        else
                        {
                            // While editing, a successful snap to a nearby point supplies the
                            // position and skips the cursor-based one. Otherwise the position
                            // comes from the cursor plus the sketch's own Point offset.
                            bool isPointMoved = true;
                            PointDouble point = new PointDouble();
                            if (IsEditing)
                                isPointMoved = !TrySnapToNearbyPoint(e.X, e.Y, selectedIndex, point, mapView, layerData);
                            if (isPointMoved)
                            {
                                PointF offsetPoint = sketch.Point;
                                mapView.DrawRoutePoint(e.X + offsetPoint.X, e.Y + offsetPoint.Y, point, layerData);
                            }
                            Engine.MovePoint(first, point);
                        }
                    }
                    else
                    {
                        // For an open sketch, an intermediate point is inserted at the first
                        // segment's coordinates. pendingSketch is then replaced by a new set built
                        // from the old one.
                        IntermediateCoordinates coordinates = first.Coordinates;
                        Engine.InsertIntermediatePoint(first, coordinates);
                        Engine.pendingSketch = new RouteSegmentSet(sketch, true);
                    }
                    // The overlay at the selected index is rebuilt from the selected object and
                    // style, with the sketch segments applied, so the drag preview shows the
                    // current sketch.
                    Overlay overlay = Overlay.Create(Engine.SelectedGeoObject, Engine.SelectedStyle, new SequenceNumber(ContextId));
                    overlay.ApplySegments(Engine.pendingSketch, true);
                    Features2[selectedIndex] = overlay;
                    // The measure is recomputed and the modified state is reported after every
                    // change. The null checks let either notification go unsubscribed.
                    if (AreaHatch != null)
                        AreaHatch.Invoke(Engine.ComputeMeasure(Engine.SelectedGeoObject, Shell));
                    if (BusyChanged2 != null)
                        BusyChanged2.Invoke(Engine.IsModified());
                    return true;
                }
                // A move is handled only when a drawing context exists and the engine holds its
                // index.
                if (Engine.drawingContext == null)
                    return false;
                if (!Engine.ContainsIndex(Engine.drawingContext.Index))
                    return false;
                Engine.ApplyMove(mapView, mapView.GetLayerData(), Features2, offsetX, offsetY, new SequenceNumber(ContextId));
                if (AreaHatch != null)
                    AreaHatch.Invoke(Engine.ComputeMeasure(Engine.SelectedGeoObject, Shell));
                if (BusyChanged2 != null)
                    BusyChanged2.Invoke(Engine.IsModified());
                return true;
            }
            // This path runs with no single selected item. It moves through the drawing context in
            // the same way but does not report a new measure.
            if (Engine == null)
                return false;
            if (Engine.drawingContext == null)
                return false;
            if (!Engine.ContainsIndex(Engine.drawingContext.Index))
                return false;
            Engine.ApplyMove(mapView, mapView.GetLayerData(), Features2, offsetX, offsetY, new SequenceNumber(ContextId));
            if (BusyChanged2 != null)
                BusyChanged2.Invoke(Engine.IsModified());
            return true;
        }

        // With a context press and no button-down drag, the frame is normalised from the press
        // point and the cursor, so its width and height stay non-negative in any drag direction.
        // For example, a press at (50,80) and a cursor at (20,100) give Rectangle(20,80,30,20).
        if (IsContextRequested)
        {
            // The area of selection of objects
            selectionRect = new Rectangle(MouseDownX < e.X ? MouseDownX : e.X, MouseDownY < e.Y ? MouseDownY : e.Y,
                MouseDownX < e.X ? e.X - MouseDownX : MouseDownX - e.X, MouseDownY < e.Y ? e.Y - MouseDownY : MouseDownY - e.Y);
            return true;
        }

        // Hovering with no button held only gives cursor feedback, plus a preview point in create
        // mode.
        int featureIndex = Engine != null ? Engine.GetSingleItemIndex() : -1;
        if (featureIndex == -1)
            return false;

        if (Engine.editMode == ChpEditMode.Create)
        {
            if (!Engine.CanAddPoint())
                return false;
            object cursorData = mapView.GetLayerData();
            PointDouble newPoint = new PointDouble();
            mapView.DrawRoutePoint(e.X, e.Y, newPoint, cursorData);
            // The feature is replaced by an overlay built from it plus the point under the cursor,
            // which previews the next point to be added.
            Features2[featureIndex] = Overlay.Create(Features2[featureIndex], newPoint);
            // Holding Shift skips the handle test, so the cursor falls back to the default.
            RouteSegmentSet handle = (Control.ModifierKeys & Keys.Shift) != Keys.Shift
                ? Features2[featureIndex].CreateHandle(e.X, e.Y, mapView, cursorData)
                : null;
            if (handle != null)
            {
                if (Layer != null)
                    Layer.Invoke(Cursors.NoMove2D);
                return true;
            }
            if (Layer != null)
                Layer.Invoke(Cursors.Default);
            return true;
        }

        // In select mode every branch returns false, so only the cursor changes and the event
        // still counts as unhandled.
        if (Engine.editMode != ChpEditMode.Select)
            return false;
        object hitData = mapView.GetLayerData();
        RouteSegmentSet selectHandle = (Control.ModifierKeys & Keys.Shift) != Keys.Shift
            ? Features2[featureIndex].CreateHandle(e.X, e.Y, mapView, hitData)
            : null;
        if (selectHandle != null)
        {
            if (Layer != null)
                Layer.Invoke(Cursors.NoMove2D);
            return false;
        }
        // The hit area spans the whole view, with HitRadius as tolerance. The body hit test runs
        // only when Engine.isDirty is set.
        Overlay.OverlayResources resources = new Overlay.OverlayResources(0, 0, mapView.ViewWidth, mapView.ViewHeight, HitRadius);
        if (Engine.isDirty && Features2[featureIndex].HitTest(e.X, e.Y, mapView, hitData, resources))
        {
            if (Layer != null)
                Layer.Invoke(Cursors.SizeAll);
            return false;
        }
        if (Layer != null)
            Layer.Invoke(Cursors.Default);
        return false;
    }

    /// <summary>
    /// Event handler of mouse button release
    /// </summary>
    /// <param name="e">Event data mouse</param>
    /// <param name="mapView">Map view</param>
    /// <returns>true: is processed;
    /// false is unprocessed</returns>
    internal override bool OnMouseUp(MouseEventArgs e, MapViewport mapView)
    {
        if (!IsActive)
            return false;
        if (!IsVisible)
            return false;
        // handled stays false unless a branch acts. The press flags are still reset at the end.
        bool handled = false;
        if (IsMouseDown)
        {
            if (Engine != null)
            {
                if (Engine.pendingSketch == null)
                {
                    // A press and release with no move event in between counts as a click.
                    if (!IsDragging)
                    {
                        if (Engine.editMode == ChpEditMode.Create)
                        {
                            PointDouble point = new PointDouble();
                            mapView.DrawRoutePoint(e.X, e.Y, point, mapView.GetLayerData());
                            Engine.IsPointValid(point);
                            Overlay overlay = Overlay.Create(Engine.SelectedGeoObject, Engine.SelectedStyle, new SequenceNumber(ContextId));
                            overlay.Origin = point;
                            // When there is no single item index, the new overlay is built but not
                            // stored.
                            int createIndex = Engine.GetSingleItemIndex();
                            if (createIndex != -1)
                                Features2[createIndex] = overlay;
                            if (AreaHatch != null)
                                AreaHatch.Invoke(Engine.ComputeMeasure(Engine.SelectedGeoObject, Shell));
                            if (BusyChanged2 != null)
                                BusyChanged2.Invoke(Engine.IsModified());
                            handled = true;
                        }
                        else if (Engine.editMode == ChpEditMode.Select)
                        {
                            // The count taken before the edit shows whether this click cleared the
                            // selection. If it fell from non-zero to zero, listeners get the empty
                            // state: marker off, default cursor, null measure, step 0, and not
                            // busy.
                            int countBefore = Engine.GetItemCount();
                            bool ctrlPressed = (Control.ModifierKeys & Keys.Control) == Keys.Control;
                            // Features2 is passed by ref, so the engine may replace the array.
                            // Ctrl is passed to the edit call.
                            if (Engine.TryEditFeature(ref Features2, kmlFile, undoStack, Shell, ctrlPressed, null, null, new SequenceNumber(ContextId)))
                            {
                                RefreshFeatures();
                                handled = true;
                            }
                            else if (Engine.GetItemCount() == 0 && countBefore != 0)
                            {
                                if (MarkerSymbol != null)
                                    MarkerSymbol.Invoke(Engine.editMode, false);
                                if (Layer != null)
                                    Layer.Invoke(Cursors.Default);
                                if (AreaHatch != null)
                                    AreaHatch.Invoke(null);
                                if (StepChanged != null)
                                    StepChanged.Invoke(0);
                                if (BusyChanged2 != null)
                                    BusyChanged2.Invoke(false);
                                handled = true;
                            }
                        }
                    }
                }
                else
                {
                    // A release over a closed pending sketch refreshes the overlay at the selected
                    // index. An open sketch is not finished here; OnMouseClick handles that.
                    int sketchIndex = Engine.GetSingleItemIndex();
                    if (sketchIndex != -1 && Engine.pendingSketch.IsClosed)
                    {
                        Features2[sketchIndex] = Overlay.Create(Engine.SelectedGeoObject, Engine.SelectedStyle, new SequenceNumber(ContextId));
                        handled = true;
                    }
                }
            }
        }
        else if (IsContextRequested && Engine != null)
        {
            // A context drag ends the rubber band. Any active sketch overlay is rebuilt and
            // cleared first.
            if (IsDragging)
            {
                if (Engine.activeSketch != null)
                {
                    int activeIndex = Engine.GetSingleItemIndex();
                    Features2[activeIndex] = Overlay.Create(Engine.SelectedGeoObject, Engine.SelectedStyle, new SequenceNumber(ContextId));
                    Engine.activeSketch = null;
                }
                int vertexIndex = Engine.GetSingleItemIndex();
                // A vertex is looked for inside the press-to-release frame only when the engine is
                // locked.
                bool vertexHit = Engine.isLocked && TryHitVertex(mapView, mapView.GetLayerData(), MouseDownX, MouseDownY, e.X, e.Y);
                if (vertexHit && Engine.TryRemoveVertex(vertexIndex))
                {
                    RefreshFeatures();
                }
                else
                {
                    if (vertexHit)
                        RefreshFeatures();
                    int handleIndex = Engine.GetSingleItemIndex();
                    if (handleIndex != -1)
                    {
                        // Handles are built from the press and release corners. activeSketch
                        // stores the result even when it is null, which clears an earlier handle
                        // set.
                        RouteSegmentSet handle = Features2[handleIndex].CreateHandle(MouseDownX, MouseDownY, e.X, e.Y, mapView,
                            mapView.GetLayerData());
                        Engine.activeSketch = handle;
                        if (handle != null)
                        {
                            Overlay overlay = Overlay.Create(Engine.SelectedGeoObject, Engine.SelectedStyle, new SequenceNumber(ContextId));
                            overlay.ApplySegments(handle, true);
                            Features2[handleIndex] = overlay;
                        }
                    }
                }
                // Clearing the frame ends the rubber band, so no stale selection rectangle
                // remains.
                selectionRect = Rectangle.Empty;
                handled = true;
            }
            else if (ContextMenu != null)
            {
                // A context release without a drag gathers the feature under the cursor and the
                // edit state for the Renderer. It then shows the menu at the click's screen
                // position.
                KmlObjectEntry entry = FindFeatureAt(e.X, e.Y, mapView, mapView.GetLayerData());
                MapEditState state = Engine.BuildEditResult(undoStack, Features2, ActiveRenderer != null, Handles, entry, e.X, e.Y);
                state.CoordinateView = ViewGeoCoordinates;
                if (Renderer != null)
                    Renderer.Invoke(state);
                ContextMenu.ShowPopup(HostControl.PointToScreen(e.Location));
            }
        }
        // Both flags are cleared on every release that passes the active and visible checks, so
        // the next press starts fresh.
        IsContextRequested = false;
        IsMouseDown = false;
        return handled;
    }

    /// <summary>
    /// Event handler of mouse button release that finishes the edited figure
    /// </summary>
    /// <param name="e">Event data mouse</param>
    /// <param name="mapView">Map view</param>
    /// <returns>true: is processed;
    /// false is unprocessed</returns>
    internal override bool OnMouseClick(MouseEventArgs e, MapViewport mapView)
    {
        if (!IsActive)
            return false;
        if (!IsVisible)
            return false;
        // Only a left click with a single selected item can finish a sketch.
        int selectedIndex = Engine != null && e.Button == MouseButtons.Left ? Engine.GetSingleItemIndex() : -1;
        if (selectedIndex == -1)
            return false;
        // Only an unfinished pending sketch is completed here. With no sketch or a complete one,
        // the click is left unhandled.
        if (Engine.pendingSketch == null || Engine.pendingSketch.IsComplete)
            return false;
        RouteSegmentSet sketch = Engine.pendingSketch;
        // A closed sketch drops its edited points. An open one gets an intermediate point at its
        // first segment's coordinates.
        if (sketch.IsClosed)
        {
            Engine.RemoveEditedPoints(sketch.Segments);
        }
        else
        {
            RouteSegment first = sketch.Segments[0];
            Engine.InsertIntermediatePoint(first, first.Coordinates);
        }
        // The overlay is rebuilt so the feature shows the finished geometry, and listeners then
        // get the new measure and modified state.
        Features2[selectedIndex] = Overlay.Create(Engine.SelectedGeoObject, Engine.SelectedStyle, new SequenceNumber(ContextId));
        if (AreaHatch != null)
            AreaHatch.Invoke(Engine.ComputeMeasure(Engine.SelectedGeoObject, Shell));
        if (BusyChanged2 != null)
            BusyChanged2.Invoke(Engine.IsModified());
        return true;
    }

    /// <summary>
    /// Event handler of key presses
    /// </summary>
    /// <param name="e">Event data keyboard</param>
    /// <param name="mapView">Map view</param>
    /// <returns>Whether the event is handled</returns>
    internal override bool OnKeyDown(KeyEventArgs e, MapViewport mapView)
    {
        if (!IsActive)
            return false;
        if (!IsVisible)
            return false;
        // Modifiers must equal Control exactly, so Ctrl+Shift+Z matches no case. When a command
        // returns false, the switch breaks and the key is reported as unhandled.
        switch (e.KeyCode)
        {
            case Keys.Z when e.Modifiers == Keys.Control:
                if (CommitRemoval(false))
                    return true;
                break;
            case Keys.C when e.Modifiers == Keys.Control:
                if (LoadStyles(false))
                    return true;
                break;
            case Keys.X when e.Modifiers == Keys.Control:
                if (LoadStyleNames(false))
                    return true;
                break;
            case Keys.V when e.Modifiers == Keys.Control:
                // Paste is aimed at the view centre: shifting right by one halves each size, so an
                // 800x600 view gives (400,300).
                if (UpdateBounds(false, mapView, mapView.ViewWidth >> 1, mapView.ViewHeight >> 1))
                    return true;
                break;
            case Keys.Delete:
                // With a selected vertex, Delete only tries to remove that vertex. If that fails,
                // the key stays unhandled and CommitMove is not tried.
                if (HasSelectedVertex())
                {
                    if (DeleteSelectedVertex(false))
                        return true;
                    break;
                }
                if (CommitMove(false))
                    return true;
                break;
            case Keys.A when e.Modifiers == Keys.Control:
                if (TryCommit(false))
                    return true;
                break;
            case Keys.Return:
                if (CommitEdit(false))
                    return true;
                break;
            case Keys.Back:
                if (RemoveLastVertex(false))
                    return true;
                break;
            case Keys.Escape:
                // Escape runs the same command as Ctrl+Z, but only when CanCancelEdit allows it.
                if (CanCancelEdit())
                    if (CommitRemoval(false))
                        return true;
                break;
        }
        return false;
    }

    internal override bool IsSelectable()
    {
        return UpdateFeatureById(Guid.Empty);
    }

    #endregion
}
