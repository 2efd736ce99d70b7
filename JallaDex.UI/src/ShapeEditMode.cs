/*
 * Drives interactive drawing of a new polygon, polyline or radius point and turns it into a stored
 * KML item. TryEditFeature appends a working overlay and records its array index as the selected
 * item's Priority. Each clicked point then goes through IsPointValid, which grows the geometry,
 * while IsModified and BuildEditResult report progress to the caller. TryCommitEdit or
 * PublishResult attach the finished object to the document and the undo stack, and TryDiscardEdit
 * cuts the working overlay off again. All of these read selectedItems[0], so TryEditFeature must
 * run first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using JallaDex;
using JallaDex.UI;
using GeoClasses;
using AGInterfaces;
using AGInterfaces.UI.ModuleProviders;

internal class ShapeEditMode : KmlObjectEditor
{
	/// <summary>
	/// Upper bound for a point's radius; IsPointValid clamps larger distances to this value.
	/// </summary>
	private const int MaxRadius = 100000;

	#region Constructors

	internal ShapeEditMode()
		: base(ChpEditMode.ReadOnlyProps)
	{
		isDirty = true;
	}

	#endregion

	#region Internal virtual methods

	/// <summary>
	/// Truncates the array to the working overlay's index, dropping that overlay and anything after
	/// it. For example, Priority 3 with four overlays leaves indices 0 to 2.
	/// </summary>
	internal override bool TryDiscardEdit(
		ref Overlay[] overlays, KML.KMLFile doc,
		Stack<KmlStyleHolder> undoStack, IAutoGRAPHShell shell
	)
	{
		int count = selectedItems[0].Priority;

		Array.Resize(ref overlays, count);

		return true;
	}

	/// <summary>
	/// Returns false without touching anything while the shape is incomplete. Otherwise it attaches
	/// the geometry to the document, replaces the working overlay in place with one that has no
	/// sequence, and records the item for undo.
	/// </summary>
	internal override bool TryCommitEdit(
		ref Overlay[] overlays, KML.KMLFile doc,
		Stack<KmlStyleHolder> undoStack, IAutoGRAPHShell shell
	)
	{
		KML.KMLStyle style;
		KML.KMLGeoObject geoObject;

		if (!IsModified())
			return false;

		int index = selectedItems[0].Priority;
		style = selectedItems[0].Appearance;
		geoObject = selectedItems[0].Geometry;

		EnsureStyleInFile(doc, geoObject, style);
		AttachGeoObject(shell, doc, geoObject);
		overlays[index] = Overlay.Create(geoObject, style, null);
		PushEntry(undoStack, selectedItems[0]);

		return true;
	}

	/// <summary>
	/// Minimum sizes for a finished shape: three points for a polygon, two for a polyline, and a
	/// radius above zero for a point. Any other geometry type counts as unfinished.
	/// </summary>
	internal override bool IsModified()
	{
		KML.KMLPolygon pObj;
		KML.KMLPolyline lObj;
		KML.KMLPoint tObj;

		if ((pObj = selectedItems[0].Geometry as KML.KMLPolygon) != null)
			return pObj.Points.Count > 2;

		if ((lObj = selectedItems[0].Geometry as KML.KMLPolyline) != null)
			return lObj.Points.Count > 1;

		tObj = selectedItems[0].Geometry as KML.KMLPoint;

		return tObj != null && tObj.Radius > 0;
	}

	internal override bool TryEditFeature(
		ref Overlay[] overlays, KML.KMLFile doc,
		Stack<KmlStyleHolder> undoStack, IAutoGRAPHShell shell,
		bool isCreateNewLayer, KML.KMLGeoObject geoObject,
		KML.KMLStyle style, SequenceNumber sequence
	)
	{
		// A null array is treated as empty, so the first overlay lands at index 0.
		int count = overlays != null ? overlays.Length : 0;

		Array.Resize(ref overlays, count + 1);
		overlays[count] = Overlay.Create(geoObject, style, sequence);
		// The holder's Priority is the new overlay's position, which later methods use to resize
		// or replace it.
		selectedItems.Add(new KmlStyleHolder(count, geoObject, style));

		return true;
	}

	internal override MapEditState BuildEditResult(
		Stack<KmlStyleHolder> undoStack, Overlay[] overlays,
		bool isExistSavedCoords, KmlPlacemark[] placemarks, KmlObjectEntry entry,
		double longitude, double latitude
	)
	{
		// HoverIndex and SelectedIndex stay -1 unless the geometry supplies a polyline exterior or
		// a valid point radius.
		bool isComplete = IsModified();
		int radius = -1;
		int exterior = -1;
		bool isPoint = false;
		KML.KMLGeoObject geoObject = selectedItems[0].Geometry;
		KML.KMLPoint tObj = geoObject as KML.KMLPoint;

		if (tObj != null)
		{
			isPoint = true;
			if (IsValidPoint(tObj))
				radius = tObj.Radius;
		}
		else
		{
			KML.KMLPolyline lObj = geoObject as KML.KMLPolyline;
			if (lObj != null)
				exterior = lObj.Exterior;
		}

		PointDouble referencePoint = GetReferencePoint();
		MapEditState state = new MapEditState() { HoverIndex = exterior, SelectedIndex = radius, EndPoint = referencePoint };
		state.StartPoint = new PointDouble() { Longitude = longitude, Latitude = latitude };
		state.IsHidden = activeSketch != null;
		state.IsLoaded = isComplete;
		// A completed point is not frozen, so its radius can still be changed by further clicks.
		state.IsFrozen = isComplete && !isPoint;

		KML.KMLMultipointObject mObj = selectedItems[0].Geometry as KML.KMLMultipointObject;
		state.IsReadOnly = mObj != null && mObj.Points.Count > 0 && activeSketch == null;
		state.IsDirty = CanAddPoint();

		return state;
	}

	internal override bool CanAddPoint()
	{
		KML.KMLMultipointObject mObj;
		KML.KMLPoint tObj;

		// A polygon or polyline qualifies once it has any point. A point qualifies only if the
		// base check accepts it.
		if ((mObj = selectedItems[0].Geometry as KML.KMLMultipointObject) != null)
			return mObj.Points.Count > 0;

		tObj = selectedItems[0].Geometry as KML.KMLPoint;

		return tObj != null && IsValidPoint(tObj);
	}

	/// <summary>
	/// Besides checking the click, this changes the geometry: it appends a vertex, sets a point's
	/// centre, or sets its radius. Longitude must lie in -180..180 and latitude in -85..85, with
	/// both limits inclusive.
	/// </summary>
	internal override bool IsPointValid(PointDouble point)
	{
		int newRadius;
		KML.KMLMultipointObject mObj;
		KML.KMLPoint tObj;

		if (point.Longitude < -180)
			return false;

		if (point.Longitude > 180) return false;
		if (point.Latitude < -85) return false;
		if (point.Latitude > 85) return false;

		if ((mObj = selectedItems[0].Geometry as KML.KMLMultipointObject) != null)
		{
			mObj.Points.Add(new KML.KMLSinglePoint(point.Latitude, point.Longitude, 0.0) { Altitude = 0 });

			return true;
		}

		if ((tObj = selectedItems[0].Geometry as KML.KMLPoint) == null)
			return false;

		// double.MaxValue marks a point with no centre yet (see CreateGeoObject), so the first
		// click sets the centre and later clicks set the radius.
		if ((tObj.Lng == double.MaxValue) || (tObj.Lat == double.MaxValue))
		{
			tObj.Lng = point.Longitude;
			tObj.Lat = point.Latitude;
			tObj.Radius = 0;
			return true;
		}

		// The distance from the centre to the click becomes the radius, with the fraction
		// truncated. For example, 150000.7 becomes 150000 and is then clamped to 100000.
		newRadius = (int)Mathematics.GetDistance(tObj.Lat, tObj.Lng, point.Latitude, point.Longitude);
		if (newRadius > MaxRadius)
		{
			newRadius = MaxRadius;
		}

		// A radius that fails the bounds check is rejected and the previous radius is kept.
		if (RadiusPoint.IsWithinBounds(tObj.Lat, tObj.Lng, newRadius))
		{
			tObj.Radius = newRadius;
			return true;
		}

		return false;
	}

	internal override void PublishResult(
		ref Overlay[] overlays, IAutoGRAPHShell shell,
		KML.KMLFile doc, Stack<KmlStyleHolder> undoStack,
		KML.KMLGeoObject geoObject, KML.KMLStyle style, SequenceNumber sequence
	)
	{
		// Removes the working overlay, appends the finished object at that same index, then
		// re-adds the working overlay one slot later. For example, Priority 2 finishes at index 2
		// and the working overlay moves to index 3.
		int index = selectedItems[0].Priority;

		Array.Resize(ref overlays, index);
		BuildEntries(ref overlays, shell, doc, undoStack, geoObject, style);

		index++;
		selectedItems[0].Priority = index;

		Array.Resize(ref overlays, index + 1);
		overlays[index] = Overlay.Create(selectedItems[0].Geometry, selectedItems[0].Appearance, sequence);
	}

	internal override void PublishResult(
		ref Overlay[] overlays, IAutoGRAPHShell shell,
		KML.KMLFile doc, Stack<KmlStyleHolder> undoStack,
		KMLGeoObjectKMLStyle[] gStyles, SequenceNumber sequence
	)
	{
		// Same as the single-object overload, but the working overlay moves past all
		// gStyles.Length new entries, so it stays last.
		int index = selectedItems[0].Priority;

		Array.Resize(ref overlays, index);
		BuildEntriesFromStyles(ref overlays, shell, doc, undoStack, gStyles);

		index += gStyles.Length;
		selectedItems[0].Priority = index;

		Array.Resize(ref overlays, index + 1);
		overlays[index] = Overlay.Create(selectedItems[0].Geometry, selectedItems[0].Appearance, sequence);
	}

	internal override bool IsReady()
	{
		KML.KMLMultipointObject mObj = selectedItems[0].Geometry as KML.KMLMultipointObject;

		if (mObj == null)
			return false;

		if (mObj.Points.Count <= 0)
			return false;

		// Drops the most recently added vertex; returns false when there is nothing to remove or
		// the geometry is not a polygon or polyline.
		mObj.Points.RemoveAt(mObj.Points.Count - 1);

		return true;
	}

	internal override bool IsEditable()
	{
		return CanAddPoint();
	}

	#endregion

	#region Internal methods

	/// <summary>
	/// Polygons and polylines start with an empty point list; any other mode yields a point whose
	/// coordinates hold the "no centre" sentinel.
	/// </summary>
	internal KML.KMLGeoObject CreateGeoObject(ParamNewMode newObjMode, int exterior)
	{
		if (newObjMode == ParamNewMode.Polygon)
		{
			KML.KMLPolygon pObj = new KML.KMLPolygon();
			pObj.Points = new List<KML.KMLSinglePoint>();
			pObj.ID = Guid.NewGuid();
			return pObj;
		}

		if (newObjMode == ParamNewMode.Polyline)
		{
			KML.KMLPolyline lObj = new KML.KMLPolyline();
			lObj.Points = new List<KML.KMLSinglePoint>();
			lObj.ID = Guid.NewGuid();
			lObj.Exterior = exterior;
			return lObj;
		}

		KML.KMLPoint tObj = new KML.KMLPoint();
		tObj.Lat = tObj.Lng = double.MaxValue;
		tObj.Radius = 0;
		tObj.ID = Guid.NewGuid();
		return tObj;
	}

	internal static void AttachGeoObject(IAutoGRAPHShell shell, KML.KMLFile doc, KML.KMLGeoObject geoObject)
	{
		// Walks from the document's node up through its parents, inserting each at the front, so
		// the keys run root first. For example, parents A to B to C give [A, B, C].
		List<Guid> path = new List<Guid>(20);
		GroupOrElementInfo node = shell.GetElementNodeInfo(ElementType.GeoFence, doc.ID);

		while (node != null)
		{
			path.Insert(0, node.GUID);
			node = node.Parent;
		}

		Guid[] keys = path.ToArray();

		GeoPointState state = ComputeBounds(geoObject, null);
		state.Key = doc.ID;
		state.Keys = keys;
		geoObject.Tag = state;

		doc.Items.Add(geoObject);
		// The item must already be in doc.Items when the shell is told about the change, because
		// the viewer then selects it and reads its properties by ID.
		shell.ApplyNodeChanges(doc.ID, doc.Items, doc.Styles);

		IViewerProvider viewer = (IViewerProvider)shell.Viewer;
		viewer.SetCurrentGSGroupOrGeoFence(geoObject.ID);

		ViewProperties props = viewer.GetGroupOrElementProps(ElementType.GeoFence, geoObject.ID, null);
		if (props != null)
		{
			state.Images = ShellHost.CopyImageProperties(props.images);
		}
	}

	internal static void AttachGeoObjects(IAutoGRAPHShell shell, KML.KMLFile doc, KML.KMLGeoObject[] geoObjects)
	{
		// The early return also keeps the later lookup of the last object from indexing an empty
		// array.
		if (geoObjects == null || geoObjects.Length == 0)
			return;

		List<Guid> path = new List<Guid>(20);
		GroupOrElementInfo node = shell.GetElementNodeInfo(ElementType.GeoFence, doc.ID);

		while (node != null)
		{
			path.Insert(0, node.GUID);
			node = node.Parent;
		}

		Guid[] keys = path.ToArray();

		for (int objInd = 0; objInd < geoObjects.Length; objInd++)
		{
			KML.KMLGeoObject geoObject = geoObjects[objInd];

			GeoPointState state = ComputeBounds(geoObject, null);
			state.Key = doc.ID;
			state.Keys = keys;
			geoObject.Tag = state;

			doc.Items.Add(geoObject);
		}

		// A single shell update covers the whole batch, after which the last object becomes the
		// current selection.
		shell.ApplyNodeChanges(doc.ID, doc.Items, doc.Styles);

		IViewerProvider viewer = (IViewerProvider)shell.Viewer;
		viewer.SetCurrentGSGroupOrGeoFence(geoObjects[geoObjects.Length - 1].ID);

		for (int objInd = 0; objInd < geoObjects.Length; objInd++)
		{
			KML.KMLGeoObject geoObject = geoObjects[objInd];
			GeoPointState state = geoObject.Tag as GeoPointState;

			ViewProperties props = viewer.GetGroupOrElementProps(ElementType.GeoFence, geoObject.ID, null);
			if (props != null)
			{
				state.Images = ShellHost.CopyImageProperties(props.images);
			}
		}
	}

	internal static void PushEntry(Stack<KmlStyleHolder> undoStack, KmlStyleHolder entry)
	{
		// Marks the entry as an addition so undo knows it was created rather than edited.
		entry.Container = LayerKind.Added;
		undoStack.Push(entry);
	}

	internal static void BuildEntries(
		ref Overlay[] overlays, IAutoGRAPHShell shell,
		KML.KMLFile doc, Stack<KmlStyleHolder> undoStack,
		KML.KMLGeoObject geoObject, KML.KMLStyle style
	)
	{
		// A missing style is replaced by a default built from fixed colours and a width of 4. The
		// object's StyleID is pointed at whichever style is used.
		KML.KMLStyle curStyle = style != null ? style : new KML.KMLStyle(Color.FromArgb(128, 255, 0, 0), Color.Green, 4);

		geoObject.StyleID = curStyle.ID;

		// The holder's index is the current array length, which is exactly where the new overlay
		// is appended.
		KmlStyleHolder entry = new KmlStyleHolder(overlays.Length, geoObject, curStyle);
		curStyle = entry.Appearance;
		geoObject = entry.Geometry;

		EnsureStyleInFile(doc, geoObject, curStyle);
		AttachGeoObject(shell, doc, geoObject);

		List<Overlay> newOverlays = new List<Overlay>(overlays);
		newOverlays.Add(Overlay.Create(geoObject, curStyle, null));

		if (undoStack != null)
		{
			PushEntry(undoStack, entry);
		}

		overlays = newOverlays.ToArray();
	}

	internal static void BuildEntriesFromStyles(
		ref Overlay[] overlays, IAutoGRAPHShell shell,
		KML.KMLFile doc, Stack<KmlStyleHolder> undoStack,
		KMLGeoObjectKMLStyle[] gStyles
	)
	{
		// The first pass gives consecutive indices starting at the current length and makes sure
		// each style is in the file. The objects are then attached in one batch, and the second
		// pass appends the overlays in the same order so that every index matches.
		if (gStyles == null || gStyles.Length == 0)
			return;

		KML.KMLGeoObject[] newObjs = new KML.KMLGeoObject[gStyles.Length];
		KmlStyleHolder[] entries = new KmlStyleHolder[gStyles.Length];
		List<Overlay> newOverlays = new List<Overlay>(overlays);
		int overlayInd = newOverlays.Count;

		for (int dtInd = 0; dtInd < gStyles.Length; dtInd++)
		{
			KML.KMLGeoObject newObj = gStyles[dtInd].GeoObject;
			KML.KMLStyle style = gStyles[dtInd].Style;

			style = style != null ? style : new KML.KMLStyle(Color.FromArgb(128, 255, 0, 0), Color.Green, 4);

			newObj.StyleID = style.ID;

			KmlStyleHolder entry = new KmlStyleHolder(overlayInd, newObj, style);
			style = entry.Appearance;
			newObj = entry.Geometry;

			EnsureStyleInFile(doc, newObj, style);

			newObjs[dtInd] = newObj;
			entries[dtInd] = entry;
			overlayInd++;
		}

		AttachGeoObjects(shell, doc, newObjs);

		for (int dtInd = 0; dtInd < gStyles.Length; dtInd++)
		{
			KmlStyleHolder entry = entries[dtInd];

			newOverlays.Add(Overlay.Create(entry.Geometry, entry.Appearance, null));

			if (undoStack != null)
			{
				PushEntry(undoStack, entry);
			}
		}

		overlays = newOverlays.ToArray();
	}

	#endregion
}
