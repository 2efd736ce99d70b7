/*
 * Draws a map overlay for a point that has a radius: a filled ellipse around the point, with
 * optional edge handles, a second circle out to a reference origin, and a distance label. The KML
 * constructor computes geographic edge points once. Render, HitTest and IsVisible project those
 * points to screen pixels through GetScreenEllipse on each call. The handle array is created by
 * the KML constructor and shared by the copy constructors. CreateHandle and ApplySegments locate
 * and flag entries in that array, and Render reads the flags to pick handle images.
 */
using System;
using System.Drawing;
using JallaDex;
using GeoClasses;
using KML;

internal class RadiusPoint : Overlay
{
	/// <summary>
	/// Upper bound for the origin circle's radius, in the units GetDistance returns;
	/// DrawOriginCircle caps larger distances to it and reports clipping.
	/// </summary>
	internal const int MaxDistance = 100000;
	/// <summary>
	/// Bearings passed to GetNewGeoPoint to find the edge points of the circle at 0, 90, 180 and
	/// 270.
	/// </summary>
	private const double _Angle0 = 0;
	private const double _Angle180 = 180;
	private const double _Angle90 = 90;
	private const double _Angle270 = 270;
	private double _Radius;
	/// <summary>
	/// Geographic edge point used for the vertical screen radius: bearing 180 when the centre
	/// latitude is negative, bearing 0 otherwise.
	/// </summary>
	private GeoClasses.IntermediateCoordinates _TopPoint;
	/// <summary>
	/// Geographic edge point at bearing 90, used for the horizontal screen radius.
	/// </summary>
	private GeoClasses.IntermediateCoordinates _RightPoint;

	internal RadiusPoint(KMLGeoObject kGeo, KMLStyle style, SequenceNumber styleGroup)
		: base(kGeo, style, styleGroup)
	{
		KMLPoint kPoint = kGeo as KMLPoint;
		_Radius = kPoint.Radius;
		// TotalLength and Scale hold the centre latitude and longitude for the whole class;
		// double.MaxValue in either marks a point with no position.
		TotalLength = kPoint.Lat;
		Scale = kPoint.Lng;
		if (TotalLength != double.MaxValue && Scale != double.MaxValue)
		{
			GeoClasses.PointDouble topPoint = new GeoClasses.PointDouble();
			if (TotalLength < 0)
			{
				// With a negative latitude, the bearing-180 point is kept and sets MinLat, and
				// bearing 0 only sets MaxLat; the branches below mirror this otherwise.
				Mathematics.GetNewGeoPoint(TotalLength, Scale, _Radius, _Angle180, ref _TopPoint);
				MinLat = _TopPoint.Latitude;
				Mathematics.GetNewGeoPoint(TotalLength, Scale, _Radius, _Angle0, topPoint);
				MaxLat = topPoint.Latitude;
			}
			else
			{
				Mathematics.GetNewGeoPoint(TotalLength, Scale, _Radius, _Angle0, ref _TopPoint);
				MaxLat = _TopPoint.Latitude;
				Mathematics.GetNewGeoPoint(TotalLength, Scale, _Radius, _Angle180, topPoint);
				MinLat = topPoint.Latitude;
			}
			Mathematics.GetNewGeoPoint(TotalLength, Scale, _Radius, _Angle90, ref _RightPoint);
			MaxLng = _RightPoint.Longitude;
			Mathematics.GetNewGeoPoint(TotalLength, Scale, _Radius, _Angle270, topPoint);
			MinLng = topPoint.Longitude;
			// Two handles on the centre latitude, at the east and west longitude extremes; the
			// index is the handle id used by CreateHandle and ApplySegments.
			IntermediateCoordinates = new GeoClasses.IntermediateCoordinates[2];
			IntermediateCoordinates[0].SetIntermediateCoordinates(TotalLength, MaxLng);
			IntermediateCoordinates[1].SetIntermediateCoordinates(TotalLength, MinLng);
		}
		else
		{
			// An empty array marks the point as unplaced; Render, both HitTests and IsVisible
			// return early on it.
			IntermediateCoordinates = new GeoClasses.IntermediateCoordinates[0];
		}
	}

	internal RadiusPoint(Overlay e, GeoClasses.PointDouble mp)
		: base(e, mp)
	{
		// e must be a RadiusPoint; otherwise the cast yields null and the copy throws.
		CopyMapCircleMembers(e as RadiusPoint);
	}

	internal RadiusPoint(Overlay e, KMLStyle kstyle)
		: base(e, kstyle)
	{
		CopyMapCircleMembers(e as RadiusPoint);
	}

	internal RadiusPoint(Overlay e, string tipo)
		: base(e, tipo)
	{
		CopyMapCircleMembers(e as RadiusPoint);
	}

	internal RadiusPoint(Overlay e, SequenceNumber group)
		: base(e, group)
	{
		CopyMapCircleMembers(e as RadiusPoint);
	}

	internal RadiusPoint(Overlay e)
		: base(e)
	{
		CopyMapCircleMembers(e as RadiusPoint);
	}

	private void CopyMapCircleMembers(RadiusPoint e)
	{
		_Radius = e._Radius;
		_TopPoint = e._TopPoint;
		_RightPoint = e._RightPoint;
		// The array reference is shared, not copied, so IsSelect flags set on either overlay
		// appear on both.
		IntermediateCoordinates = e.IntermediateCoordinates;
	}

	private void DrawRadiusLegend(Graphics g, OverlayResources info, double r, bool lr, float x, float y, double left, double top)
	{
		SizeF size = default(SizeF);
		SolidBrush legendSmallTextBrush = info.SharedBrush;
		legendSmallTextBrush.Color = info.LegendTextColor;
		// Distances of 1000 or more print divided by 1000 with the kilometre unit, so 2500 shows
		// as 2.5 km; smaller ones print as-is in metres.
		string text = (r >= 1000) ? string.Format(ResourceStringTable.GetString(14478), r / 1000, info.KilometersUnit) : string.Format(ResourceStringTable.GetString(14478), r, info.MetersUnit);
		size = g.MeasureString(text, info.LegendFont);
		// Callers pass the ellipse centre as left/top: a label point left of centre is moved so
		// the text ends 8 px before it; otherwise it starts 8 px after. Above centre, the text is
		// raised by its height.
		if (x < left)
		{
			x -= (8 + size.Width);
		}
		else
		{
			x += 8;
		}
		if (y < top)
		{
			y -= size.Height;
		}
		g.DrawString(text, info.LegendFont, legendSmallTextBrush, x, y);
	}

	private static double GetLength(double dx, double dy)
	{
		return Math.Sqrt(dx * dx + dy * dy);
	}

	/// <summary>
	/// Projects the centre and both stored edge points to pixels, in which X sits in Longitude and
	/// Y in Latitude. The screen radii are the pixel distances from the centre. TempPoint1–3 are
	/// overwritten, so values must be read before the next call that reuses them.
	/// </summary>
	private void GetScreenEllipse(MapViewport viewport, object map, OverlayResources res, out double centerX, out double centerY, out double radiusX, out double radiusY)
	{
		GeoClasses.PointDouble topPoint = res.TempPoint1;
		GeoClasses.PointDouble center = res.TempPoint2;
		GeoClasses.PointDouble rightPoint = res.TempPoint3;
		viewport.DrawIntermediatePoint(_TopPoint, topPoint, map);
		viewport.DrawPoint(TotalLength, Scale, center, map);
		viewport.DrawIntermediatePoint(_RightPoint, rightPoint, map);
		centerX = center.Longitude;
		centerY = center.Latitude;
		radiusY = GetLength(topPoint.Longitude - centerX, topPoint.Latitude - centerY);
		radiusX = GetLength(rightPoint.Longitude - centerX, rightPoint.Latitude - centerY);
	}

	private double DrawOriginCircle(Graphics g, MapViewport viewport, object map, OverlayResources res, double centerX, double centerY, out bool clipped, out double radiusX, out double radiusY)
	{
		GeoClasses.PointDouble topPoint = res.TempPoint1;
		GeoClasses.PointDouble rightPoint = res.TempPoint3;
		// Distance from the centre to Origin; this becomes the radius of the extra circle.
		double distance = Mathematics.GetDistance(TotalLength, Scale, Origin.Latitude, Origin.Longitude);
		clipped = false;
		if (distance > MaxDistance)
		{
			distance = MaxDistance;
			clipped = true;
		}
		if (TotalLength < 0)
		{
			Mathematics.GetNewGeoPoint(TotalLength, Scale, distance, _Angle180, topPoint);
		}
		else
		{
			Mathematics.GetNewGeoPoint(TotalLength, Scale, distance, _Angle0, topPoint);
		}
		Mathematics.GetNewGeoPoint(TotalLength, Scale, distance, _Angle90, rightPoint);
		// Edge points are projected in place; the lat/lng are read as arguments before the object
		// is overwritten.
		viewport.DrawPoint(topPoint.Latitude, topPoint.Longitude, topPoint, map);
		viewport.DrawPoint(rightPoint.Latitude, rightPoint.Longitude, rightPoint, map);
		radiusY = GetLength(topPoint.Longitude - centerX, topPoint.Latitude - centerY);
		radiusX = GetLength(rightPoint.Longitude - centerX, rightPoint.Latitude - centerY);
		// The circle is drawn around the main centre, so its size tracks the possibly capped
		// distance, not the origin's exact screen position.
		g.DrawEllipse(res.LinePen, (int)(centerX - radiusX), (int)(centerY - radiusY), (int)(radiusX * 2), (int)(radiusY * 2));
		return distance;
	}

	/// <summary>
	/// Unclipped, the label sits at the origin's screen position. Clipped, the origin lies outside
	/// the drawn circle, so the label moves to where the centre-to-origin line crosses that
	/// ellipse.
	/// </summary>
	private PointF GetLegendPosition(MapViewport viewport, object map, OverlayResources res, double centerX, double centerY, double radiusX, double radiusY, bool clipped)
	{
		GeoClasses.PointDouble origin = res.TempPoint3;
		viewport.DrawPoint(Origin.Latitude, Origin.Longitude, origin, map);
		float x = (float)origin.Longitude;
		float y = (float)origin.Latitude;
		if (clipped)
		{
			double offsetX = origin.Longitude - centerX;
			double offsetY = origin.Latitude - centerY;
			if (offsetX != 0)
			{
				// From x²/a² + (kx)²/b² = 1 with k = offsetY/offsetX; e.g. a = b = 50 and offset
				// (30, 40) give k = 4/3 and |x| = 30, y = 40, a point 50 px out.
				double distance = Math.Sqrt(1 / (1 / (radiusX * radiusX) + offsetY * offsetY / (radiusY * radiusY * offsetX * offsetX)));
				// The sign puts the crossing on the same side of the centre as the origin.
				x = (float)(centerX > x ? -distance : distance);
				y = (float)(offsetY / offsetX * x);
				x += (float)centerX;
				y += (float)centerY;
			}
			else
			{
				// A vertical offset would divide by zero above, so the label goes to the ellipse's
				// bottom or top, whichever faces the origin.
				y = (float)(y > centerY ? centerY + radiusY : centerY - radiusY);
			}
		}
		return new PointF(x, y);
	}

	internal override Measurement Render(Graphics g, MapViewport viewport, object map, OverlayResources res, ProgressWorker worker)
	{
		// Without a worker a fresh result is returned; with one, the shared State is reset and
		// filled.
		Measurement measurement = worker == null ? new Measurement() : State;
		measurement.IsVisible = false;
		if (IntermediateCoordinates.Length == 0)
		{
			return measurement;
		}
		double centerX, centerY, radiusX, radiusY;
		GetScreenEllipse(viewport, map, res, out centerX, out centerY, out radiusX, out radiusY);
		double top = centerY - radiusY;
		double right = centerX + radiusX;
		double left = centerX - radiusX;
		double width = radiusX * 2;
		double height = radiusY * 2;
		bool clipped;
		double originRadiusX, originRadiusY;
		// Rectangle-overlap test in screen space; Y grows downward, so top + height is the bottom
		// edge.
		if (!(left < res.ViewRight && right > res.ViewLeft && res.ViewBottom > top && res.ViewTop < top + height))
		{
			// Even when the ellipse itself is off screen, the origin circle may reach the view, so
			// it and its label are still drawn.
			if (HasContext && Origin != null)
			{
				res.LinePen.Color = LineColor;
				res.LinePen.Width = LineWidth;
				double distance = DrawOriginCircle(g, viewport, map, res, centerX, centerY, out clipped, out originRadiusX, out originRadiusY);
				if (res.ShowRadius)
				{
					PointF position = GetLegendPosition(viewport, map, res, centerX, centerY, originRadiusX, originRadiusY, clipped);
					DrawRadiusLegend(g, res, distance, false, position.X, position.Y, centerX, centerY);
				}
			}
			return measurement;
		}
		int imageWidth = 10;
		bool hasImage = TryGetImageWidth(ref imageWidth, res);
		// Ellipses of at most 10 px each way without context are not drawn; if an image exists,
		// the centre and image width are recorded with IsActive false.
		if (!(width > 10 || height > 10 || HasContext))
		{
			if (hasImage)
			{
				measurement.IsVisible = true;
				measurement.IsActive = false;
				measurement.Count = imageWidth;
				measurement.Width = centerX;
				measurement.Height = centerY;
				measurement.Weight = width;
				measurement.IsEnabled = hasImage;
			}
			return measurement;
		}
		SolidBrush brush = res.SharedBrush;
		brush.Color = FillColor;
		res.LinePen.Color = LineColor;
		res.LinePen.Width = LineWidth;
		g.FillEllipse(brush, (int)left, (int)top, (int)width, (int)height);
		// A wider outline in LineTextColor is drawn first so the normal outline lands on top of
		// it. The shared pen is restored because later draws use it.
		if (IsSimplified)
		{
			res.LinePen.Color = LineTextColor;
			res.LinePen.Width = LineWidth + 4f;
			g.DrawEllipse(res.LinePen, (int)left, (int)top, (int)width, (int)height);
			res.LinePen.Color = LineColor;
			res.LinePen.Width = LineWidth;
		}
		g.DrawEllipse(res.LinePen, (int)left, (int)top, (int)width, (int)height);
		if (HasContext)
		{
			bool showRadius = res.ShowRadius;
			double legendRadius = 0;
			PointF legend = PointF.Empty;
			bool legendAlign = false;
			// The label shows the origin distance when an origin exists, or else the radius at the
			// right edge.
			if (Origin != null)
			{
				double distance = DrawOriginCircle(g, viewport, map, res, centerX, centerY, out clipped, out originRadiusX, out originRadiusY);
				if (showRadius)
				{
					legendRadius = distance;
					legend = GetLegendPosition(viewport, map, res, centerX, centerY, originRadiusX, originRadiusY, clipped);
				}
			}
			else if (showRadius)
			{
				legendRadius = _Radius;
				legend = new PointF((float)(centerX + radiusX), (float)centerY);
				legendAlign = true;
			}
			Rectangle rectangle = new Rectangle(0, 0, 16, 16);
			rectangle.X = (int)(centerX - 8);
			rectangle.Y = (int)(centerY - 8);
			// The marker images come from shared resources, so each draw locks the image to keep
			// concurrent renders from using it at once.
			lock (res.PointImage)
			{
				g.DrawImageUnscaledAndClipped(res.PointImage, rectangle);
			}
			GeoClasses.PointDouble mp = res.TempPoint1;
			for (int num = 0; num < IntermediateCoordinates.Length; num++)
			{
				viewport.DrawIntermediatePoint(IntermediateCoordinates[num], mp, map);
				rectangle.X = (int)(mp.Longitude - 8);
				rectangle.Y = (int)(mp.Latitude - 8);
				if (IntermediateCoordinates[num].IsSelect)
				{
					if (showRadius)
					{
						// A selected handle overrides the earlier label position, and the label
						// follows the last selected handle in array order.
						legend = new PointF((float)mp.Longitude, (float)mp.Latitude);
						legendAlign = false;
					}
					lock (res.SelectedPointImage)
					{
						g.DrawImageUnscaledAndClipped(res.SelectedPointImage, rectangle);
					}
				}
				else
				{
					lock (res.PointImage)
					{
						g.DrawImageUnscaledAndClipped(res.PointImage, rectangle);
					}
				}
			}
			if (showRadius)
			{
				DrawRadiusLegend(g, res, legendRadius, legendAlign, legend.X, legend.Y, centerX, centerY);
			}
		}
		measurement.IsVisible = true;
		measurement.IsActive = true;
		measurement.Count = imageWidth;
		measurement.Width = centerX;
		measurement.Height = centerY;
		measurement.Weight = width;
		measurement.IsEnabled = hasImage;
		return measurement;
	}

	internal override bool HitTest(double x, double y, MapViewport viewport, object map, OverlayResources res)
	{
		// !(_Radius > 0) also rejects a NaN radius.
		if (IntermediateCoordinates.Length == 0 || !(_Radius > 0))
		{
			return false;
		}
		double centerX, centerY, radiusX, radiusY;
		GetScreenEllipse(viewport, map, res, out centerX, out centerY, out radiusX, out radiusY);
		double top = centerY - radiusY;
		double right = centerX + radiusX;
		double left = centerX - radiusX;
		double width = radiusX * 2;
		double height = radiusY * 2;
		if (!(left < res.ViewRight && right > res.ViewLeft && res.ViewBottom > top && res.ViewTop < top + height))
		{
			return false;
		}
		int imageWidth = 10;
		bool hasImage = TryGetImageWidth(ref imageWidth, res);
		if (imageWidth < 10)
		{
			imageWidth = 10;
		}
		// Ellipses larger than the icon use the normalised ellipse equation; e.g. rx = ry = 20 and
		// a click at (+12, −16) give 0.36 + 0.64 = 1, which is not inside.
		if (width > imageWidth || height > imageWidth)
		{
			double ellipseX = (x - centerX) / radiusX;
			double ellipseY = (centerY - y) / radiusY;
			return ellipseX * ellipseX + ellipseY * ellipseY < 1;
		}
		// Small ellipses are hit only through the icon area, and only when an image exists.
		return hasImage && ContainsPoint(centerX, centerY, x, y);
	}

	internal override bool HitTest(GeoClasses.PointDouble location, GeoClasses.PointDouble radiusEdge, MapViewport viewport, object map, OverlayResources res)
	{
		if (IntermediateCoordinates.Length == 0 || !(_Radius > 0))
		{
			return false;
		}
		double centerX, centerY, radiusX, radiusY;
		GetScreenEllipse(viewport, map, res, out centerX, out centerY, out radiusX, out radiusY);
		double left = centerX - radiusX;
		double right = centerX + radiusX;
		double top = centerY - radiusY;
		double bottom = centerY + radiusY;
		// Hits only when the whole ellipse lies strictly inside the screen rectangle from location
		// (top-left) to radiusEdge (bottom-right).
		return location.Longitude < left && right < radiusEdge.Longitude && location.Latitude < top && bottom < radiusEdge.Latitude;
	}

	internal override RouteSegmentSet CreateHandle(double x, double y, MapViewport viewport, object map)
	{
		GeoClasses.PointDouble mp = new GeoClasses.PointDouble();
		// Each handle owns a 16 px box around its projected position. The first box containing the
		// click wins, and the returned offset keeps the grab point during a drag.
		for (int num = 0; num < IntermediateCoordinates.Length; num++)
		{
			viewport.DrawIntermediatePoint(IntermediateCoordinates[num], mp, map);
			float pointX = (float)mp.Longitude;
			float pointY = (float)mp.Latitude;
			float left = pointX - 8f;
			float right = pointX + 8f;
			float top = pointY - 8f;
			float bottom = pointY + 8f;
			if (left < x && x < right && top < y && y < bottom)
			{
				return new RouteSegmentSet(num, true, IntermediateCoordinates[num], new PointF((float)(pointX - x), (float)(pointY - y)), false, -1);
			}
		}
		return null;
	}

	/// <summary>
	/// Area capture never yields handles for this overlay.
	/// </summary>
	internal override RouteSegmentSet CreateHandle(int positionX, int positionY, int captureWidth, int captureHeight, MapViewport viewport, object map)
	{
		return null;
	}

	internal override void ApplySegments(RouteSegmentSet handles, bool selected)
	{
		RouteSegment[] segments = handles.Segments;
		for (int num = 0; num < segments.Length; num++)
		{
			int index = segments[num].Id;
			// Ids past the end are ignored; a negative id would throw.
			if (index < IntermediateCoordinates.Length)
			{
				IntermediateCoordinates[index].IsSelect = selected;
			}
		}
	}

	/// <summary>
	/// No other overlay is ever reported disjoint from this one.
	/// </summary>
	internal override bool IsBoundsDisjoint(Overlay other)
	{
		return false;
	}

	internal override bool IsVisible(MapViewport viewport, object map, OverlayResources res)
	{
		if (IntermediateCoordinates.Length == 0 || !(_Radius > 0))
		{
			return false;
		}
		double centerX, centerY, radiusX, radiusY;
		GetScreenEllipse(viewport, map, res, out centerX, out centerY, out radiusX, out radiusY);
		double top = centerY - radiusY;
		double right = centerX + radiusX;
		double left = centerX - radiusX;
		double height = radiusY * 2;
		return left < res.ViewRight && right > res.ViewLeft && res.ViewBottom > top && res.ViewTop < top + height;
	}

	internal static bool IsRadiusPoint(KMLGeoObject kGeo)
	{
		return kGeo is KMLPoint && (kGeo as KMLPoint).Radius > 0;
	}

	private static bool IsOutsideWorld(GeoClasses.PointDouble point)
	{
		// Points beyond ±180 longitude or ±85 latitude count as off the map.
		return point.Longitude < -180 || point.Longitude > 180 || point.Latitude < -85 || point.Latitude > 85;
	}

	/// <summary>
	/// Checks all four edge points at the given radius and fails on the first one off the map. A
	/// centre at latitude 80 with a radius reaching past 85 returns false.
	/// </summary>
	internal static bool IsWithinBounds(double latitude, double longitude, double radius)
	{
		GeoClasses.PointDouble point = new GeoClasses.PointDouble();
		if (latitude < 0)
		{
			Mathematics.GetNewGeoPoint(latitude, longitude, radius, _Angle180, point);
			if (IsOutsideWorld(point))
			{
				return false;
			}
			Mathematics.GetNewGeoPoint(latitude, longitude, radius, _Angle0, point);
			if (IsOutsideWorld(point))
			{
				return false;
			}
		}
		else
		{
			Mathematics.GetNewGeoPoint(latitude, longitude, radius, _Angle0, point);
			if (IsOutsideWorld(point))
			{
				return false;
			}
			Mathematics.GetNewGeoPoint(latitude, longitude, radius, _Angle180, point);
			if (IsOutsideWorld(point))
			{
				return false;
			}
		}
		Mathematics.GetNewGeoPoint(latitude, longitude, radius, _Angle90, point);
		if (IsOutsideWorld(point))
		{
			return false;
		}
		Mathematics.GetNewGeoPoint(latitude, longitude, radius, _Angle270, point);
		if (IsOutsideWorld(point))
		{
			return false;
		}
		return true;
	}
}
