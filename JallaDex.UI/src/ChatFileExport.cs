/*
 * Hosts an editable KML feature layer on a map. ResolveValue captures the current shapes, flags
 * and selection rectangle into an EditSnapshot, and the drawing methods work only from that
 * snapshot. DrawOverlay and DrawLabel paint onto the map and poll the worker for cancellation.
 * CreateItemImage returns per-shape measurements that PaintItemImage then consumes by index.
 * GetLabelPlacement and OnMouseDown hit-test features under the pointer, and OnMouseDown can
 * replace entries of Features2 and update the engine's sketches, which later snapshots pick up.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using AGInterfaces;
using JallaDex;
using KML;

internal partial class ChatFileExport : ShellHost
{
	internal ChpEditViewGeoСoordinates ViewGeoCoordinates;
	internal bool IsEditing;
	internal bool CanDelete;
	internal bool CanEdit;
	internal bool ShowLabels;
	internal bool IsHighlighted;
	internal ModeViewGeoFence FenceViewMode;
	internal bool IsFilled;
	internal bool IsInternalPolygone;
	internal bool IsCloseStartEndTrack;
	internal PolygonErrorHandler DefaultStyle;
	internal BoolIntHandler PrimaryLabel;
	internal BoolHandler BusyChanged;
	internal EditStyleHandler FillPattern;
	internal EditModeToggleHandler MarkerSymbol;
	internal ItemHandler AreaHatch;
	internal IntHandler StepChanged;
	internal FlagHandler BusyChanged2;
	internal ParamModeHandler ParamsApplied;
	internal VoidHandler IconSymbol;
	internal ParamNewMode LastParamNewMode;
	private KeyValuePair<PropertyTable, bool>[] PropertyFlags;
	private FenceSegment[] CachedRows;
	private KmlObjectEditor Engine;
	private Overlay[] Features2;
	/// <summary>
	/// Holds the Features2 entries as of the last ResolveValue; replacing an element of Features2
	/// afterwards does not change it until the next call.
	/// </summary>
	private Overlay[] FeatureSnapshot;
	private KMLFile kmlFile;
	private bool IsMouseDown;
	private bool IsContextRequested;
	private bool IsDragging;
	private int MouseDownX;
	private int MouseDownY;
	private ProgressWorker ActiveRenderer;
	private KmlPlacemark[] Handles;
	private const string PoiTemplate = "[POI]\r\nType=0x2800\r\nLabel={0}\r\nData0=({1:f6},{2:f6})\r\n[END]\r\n";
	private const string PolygonTemplate = "[POLYGON]\r\nType=0x50\r\nLabel={0}\r\nData0={1}\r\n[END]\r\n";
	private const string PolylineTemplate = "[POLYLINE]\r\nType=0x0a\r\nLabel={0}\r\nData0={1}\r\n[END]\r\n";

	internal override object ResolveValue(MapViewport viewport, object tag, float scale, bool force)
	{
		if (Features2 == null)
		{
			FeatureSnapshot = null;
		}
		else
		{
			// The array is reallocated only when the count changes. With 5 features and a 5-slot
			// snapshot, the same array is overwritten; with 6 features, a new array is made.
			if (FeatureSnapshot == null || FeatureSnapshot.Length != Features2.Length)
				FeatureSnapshot = new Overlay[Features2.Length];

			Array.Copy(Features2, FeatureSnapshot, FeatureSnapshot.Length);
		}

		// An index of -1 counts as no selection. Selected and Snapped below need a selection as
		// well as CanDelete or CanEdit respectively.
		bool hasSelection = Engine != null && Engine.GetSingleItemIndex() != -1;

		return new EditSnapshot
		{
			Context = viewport,
			Tag = tag,
			Shapes = FeatureSnapshot,
			Bounds = selectionRect,
			NameStatus = NameStatus,
			Filled = IsFilled,
			Closed = ShowOutline,
			Hidden = IsHighlighted,
			Parts = CachedRows,
			Dirty = ShowLabels,
			Selected = CanDelete & hasSelection,
			Snapped = CanEdit & hasSelection,
			Label = ResourceTextSecondary,
			Title = LabelText,
			Opacity = HitRadius,
			Active = IsVisible
		};
	}

	internal override void DrawOverlay(Graphics graphics, object state, Color color, ProgressWorker worker)
	{
		EditSnapshot snapshot = state as EditSnapshot;

		if (!snapshot.Active)
			return;

		Overlay[] shapes = snapshot.Shapes;
		MapViewport viewport = snapshot.Context;
		object tag = snapshot.Tag;

		OverlayResources resources = new OverlayResources(0, 0, viewport.ViewWidth, viewport.ViewHeight, snapshot.Opacity);
		resources.Filled = snapshot.Filled;
		resources.NameStatus = snapshot.NameStatus;
		resources.Closed = snapshot.Closed;
		resources.Hidden = snapshot.Hidden;
		resources.Dirty = snapshot.Dirty;
		resources.Selected = snapshot.Selected;
		resources.Snapped = snapshot.Snapped;
		resources.Title = snapshot.Title;
		resources.Label = snapshot.Label;
		resources.BackColor = color;

		if (shapes != null)
		{
			// Rendering runs in four passes. Shapes whose id matches one of parts are rendered at
			// once, or deferred if they have context; non-matching shapes only get their render
			// flag cleared. Selection marks for shapes without context follow, then the deferred
			// shapes and their marks, so shapes with context are painted over the rest.
			FenceSegment[] parts = snapshot.Parts;
			List<Overlay> deferred = new List<Overlay>();

			for (int i = 0; i < shapes.Length; i++)
			{
				// Cancellation is polled on every tenth shape (i = 0, 10, 20, ...). Breaking out
				// of one pass still lets the later passes start, and each of them polls again at
				// its first item.
				if (i % 10 == 0 && worker.PollCancellation())
					break;

				Overlay shape = shapes[i];

				if (HasMatchingId(shape, parts))
				{
					if (shape.HasContext)
						deferred.Add(shape);
					else
						shape.Render(graphics, viewport, tag, resources, worker);
				}
				else
				{
					shape.ClearRenderFlag(worker);
				}
			}

			for (int i = 0; i < shapes.Length; i++)
			{
				if (i % 10 == 0 && worker.PollCancellation())
					break;

				Overlay shape = shapes[i];

				// Covers every shape without context, including those whose render flag was just
				// cleared.
				if (!shape.HasContext)
					shape.DrawSelected(graphics, null, resources, worker);
			}

			for (int i = 0; i < deferred.Count; i++)
			{
				if (i % 10 == 0 && worker.PollCancellation())
					break;

				deferred[i].Render(graphics, viewport, tag, resources, worker);
			}

			for (int i = 0; i < deferred.Count; i++)
			{
				if (i % 10 == 0 && worker.PollCancellation())
					break;

				deferred[i].DrawSelected(graphics, null, resources, worker);
			}
		}

		// The selection rectangle is drawn last as a 1-pixel black outline. It is skipped after
		// cancellation or when Bounds is empty.
		if (worker.PollCancellation())
			return;

		Rectangle bounds = snapshot.Bounds;

		if (bounds.IsEmpty)
			return;

		Pen pen = resources.BorderPen;
		pen.Width = 1f;
		pen.Color = Color.Black;
		graphics.DrawRectangle(pen, bounds);
	}

	internal override void DrawLabel(Graphics graphics, object state, ProgressWorker worker)
	{
		EditSnapshot snapshot = state as EditSnapshot;

		if (!snapshot.Active)
			return;

		// Labels are drawn only when the snapshot's Hidden flag, taken from IsHighlighted, is set.
		if (!snapshot.Hidden)
			return;

		Overlay[] shapes = snapshot.Shapes;
		MapViewport viewport = snapshot.Context;

		OverlayResources resources = new OverlayResources(0, 0, viewport.ViewWidth, viewport.ViewHeight, snapshot.Opacity);
		resources.NameStatus = snapshot.NameStatus;

		if (shapes == null)
			return;

		for (int i = 0; i < shapes.Length; i++)
		{
			if (i % 10 == 0 && worker.PollCancellation())
				return;

			shapes[i].DrawOverlay(graphics, null, resources, worker);
		}
	}

	internal override object CreateItemImage(Graphics graphics, object state, int width, int height, MapViewport viewport, object layerData, Color color)
	{
		EditSnapshot snapshot = state as EditSnapshot;
		List<Measurement> measurements = null;

		if (snapshot == null || !snapshot.Active)
			return measurements;

		Overlay[] shapes = snapshot.Shapes;

		if (shapes == null)
			return measurements;

		OverlayResources resources = new OverlayResources(0, 0, width, height, snapshot.Opacity);
		resources.Filled = snapshot.Filled;
		resources.NameStatus = snapshot.NameStatus;
		resources.Closed = snapshot.Closed;

		bool hidden = snapshot.Hidden;
		resources.Hidden = hidden;
		resources.Dirty = snapshot.Dirty;
		resources.Selected = snapshot.Selected;
		resources.Snapped = snapshot.Snapped;
		resources.Title = snapshot.Title;
		resources.Label = snapshot.Label;
		resources.BackColor = color;

		// Measurements are kept only when Hidden is set, one per shape in shape order, so
		// PaintItemImage can pair them with shapes by index; otherwise null is returned. No
		// cancellation is polled here because no worker is passed.
		measurements = hidden ? new List<Measurement>(shapes.Length) : null;

		for (int i = 0; i < shapes.Length; i++)
		{
			Overlay shape = shapes[i];
			Measurement measurement = shape.Render(graphics, viewport, layerData, resources, null);

			if (hidden)
				measurements.Add(measurement);

			shape.DrawSelected(graphics, measurement, resources, null);
		}

		return measurements;
	}

	internal override void PaintItemImage(Graphics graphics, object state, int width, int height, MapViewport viewport, object layerData, object images)
	{
		EditSnapshot snapshot = state as EditSnapshot;

		if (!snapshot.Active)
			return;

		if (!snapshot.Hidden)
			return;

		Overlay[] shapes = snapshot.Shapes;
		List<Measurement> measurements = images as List<Measurement>;

		OverlayResources resources = new OverlayResources(0, 0, width, height, snapshot.Opacity);
		resources.NameStatus = snapshot.NameStatus;

		if (shapes == null)
			return;

		// A list whose length differs from the shape count cannot be paired by index, so nothing
		// is drawn.
		if (measurements == null || measurements.Count != shapes.Length)
			return;

		for (int i = 0; i < shapes.Length; i++)
			shapes[i].DrawOverlay(graphics, measurements[i], resources, null);
	}

	internal override LabelPlacement GetLabelPlacement(double x, double y, float scale, MapViewport viewport, LevelValue level)
	{
		// Only the None and Feature levels are answered, and only while visible and not active. A
		// feature under the point yields a placement keyed by the geometry's name and ID and the
		// KML file's ID.
		if (level != LevelValue.None && level != LevelValue.Feature)
			return null;

		if (!IsVisible)
			return null;

		if (IsActive)
			return null;

		KmlObjectEntry entry = FindFeatureAt(x, y, viewport, viewport.GetLayerData());

		if (entry == null)
			return null;

		return new LabelPlacement(
			new IdPair(entry.Geometry.Name, entry.Geometry.ID, kmlFile.ID),
			new PointF((float)x, (float)y),
			LevelValue.Feature);
	}

	internal override bool OnMouseDown(MouseEventArgs e, MapViewport viewport)
	{
		bool handled = false;

		if (!IsActive)
			return handled;

		if (!IsVisible)
			return handled;

		// Each press resets dragging, records its position and clears the selection rectangle
		// before the button is examined.
		IsDragging = false;
		MouseDownX = e.X;
		MouseDownY = e.Y;
		selectionRect = Rectangle.Empty;

		if (e.Button == MouseButtons.Left)
		{
			IsMouseDown = true;

			if (Engine == null)
				return handled;

			object layerData = viewport.GetLayerData();
			int index = Engine.GetSingleItemIndex();

			// Handles are tested only on the single selected feature, and not while Shift is held.
			// With Shift, or without a selection, the press goes to feature hit-testing instead.
			RouteSegmentSet hit = index != -1 && (Control.ModifierKeys & Keys.Shift) != Keys.Shift
				? Features2[index].CreateHandle(e.X, e.Y, viewport, layerData)
				: null;
			RouteSegmentSet active = Engine.activeSketch;

			if (hit != null)
			{
				Engine.drawingContext = null;

				// For a closed handle set, the active sketch stands in for the hit when it
				// contains the hit's first segment. The selected feature is then rebuilt from the
				// engine's selected object and style, with those segments applied.
				if (hit.IsClosed)
				{
					if (active != null && active.ContainsSegment(hit.Segments[0]))
						hit = active;

					Overlay overlay = Overlay.Create(Engine.SelectedGeoObject, Engine.SelectedStyle, new SequenceNumber(ContextId));
					overlay.ApplySegments(hit, true);
					Features2[index] = overlay;
					handled = true;
				}
				else if (active != null)
				{
					// An open handle hit with an active sketch only resets the selected feature to
					// a fresh overlay.
					Features2[index] = Overlay.Create(Engine.SelectedGeoObject, Engine.SelectedStyle, new SequenceNumber(ContextId));
					handled = true;
				}
			}
			else
			{
				// Missing a handle makes the feature under the pointer the drawing context. An
				// active sketch is then dropped by rebuilding the selected feature.
				Engine.drawingContext = FindFeatureAt(e.X, e.Y, viewport, layerData);

				if (active != null && index != -1)
				{
					Features2[index] = Overlay.Create(Engine.SelectedGeoObject, Engine.SelectedStyle, new SequenceNumber(ContextId));
					handled = true;
				}
			}

			// Every left press that reaches this point stores the hit as the pending sketch and
			// clears the active sketch. Handled is true only when an entry of Features2 was
			// replaced.
			Engine.pendingSketch = hit;
			Engine.activeSketch = null;
		}
		else if (e.Button == MouseButtons.Right)
		{
			// A right press only flags a context request and is never reported as handled.
			IsContextRequested = true;
		}

		return handled;
	}
}
