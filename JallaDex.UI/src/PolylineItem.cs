/*
 * Draws, hit-tests and exports a KML polyline as a map overlay. The constructors load the points,
 * store the bounding-box midpoint in TotalLength and Scale, and derive up to two offset
 * coordinates that Render turns into the pixel width of a translucent band around the line.
 * Render, both HitTest overloads and IsVisible first project the bounding-box corners through the
 * viewport and stop early when the box misses the clip rectangle. After that, every vertex is
 * projected, and each consecutive pair is treated as a segment; several methods drop segments
 * whose two ends lie beyond the same clip edge. ExportToFile is static and writes a KMLPolyline to
 * a plain text file without needing an instance.
 */
#define TRACE
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using JallaDex;
using GeoClasses;
using KML;

internal class PolylineItem : Overlay
{
/// <summary>
/// Screen distance, in pixels on each axis, at or below which IsInRectangle merges a segment into
/// the next one instead of drawing it.
/// </summary>
private const int MinSegmentPixels = 2;

/// <summary>
/// Offset point used when the resources do not ask for the inner band; it is filled from
/// KMLPolyline.Exterior and stays not ready when Exterior is zero or there are fewer than two
/// points.
/// </summary>
private GeoClasses.IntermediateCoordinates _outExtCoord;

/// <summary>
/// Offset point for the inner band, computed from the SequenceNumber's Value; Render checks IsReady
/// before using it.
/// </summary>
private GeoClasses.IntermediateCoordinates _inExtCoord;

#region Constructor

internal PolylineItem(KMLGeoObject sourcePolyline, KMLStyle styles, SequenceNumber parametersMap)
:
base(sourcePolyline, styles, parametersMap)
{
var source = sourcePolyline as KMLPolyline;

LoadPoints(source);
// TotalLength and Scale receive the latitude and longitude midpoints of the bounding box, so
// LoadPoints must run first. Render projects this centre to measure the band width.
TotalLength = (MaxLat + MinLat) / 2d;
Scale = (MaxLng + MinLng) / 2d;

if (parametersMap != null && parametersMap.Value > 0 && IntermediateCoordinates.Length > 1)
{
// Computes a point away from the centre using parametersMap.Value and 0. Render later converts the
// screen gap between the centre and this point into a pen width.
Mathematics.GetNewGeoPoint(TotalLength, Scale, parametersMap.Value, 0d, ref _inExtCoord);
}

var exterior = source.Exterior;
// When Exterior is zero or negative, or the line has one point or none, _outExtCoord is left at
// its default.
if (exterior <= 0 || IntermediateCoordinates.Length <= 1) return;

Mathematics.GetNewGeoPoint(TotalLength, Scale, exterior, 0d, ref _outExtCoord);
}

internal PolylineItem(Overlay sourcePolyline, PointDouble pointF)
:
base(sourcePolyline, pointF)
{
// Copy constructors expect sourcePolyline to be a PolylineItem, because InitNode and InitDirN
// dereference the result of the as-cast.
InitNode(sourcePolyline as PolylineItem);
InitDirN(sourcePolyline as PolylineItem);
}

internal PolylineItem(Overlay sourcePolyline, KMLStyle style)
:
base(sourcePolyline, style)
{
InitNode(sourcePolyline as PolylineItem);
InitDirN(sourcePolyline as PolylineItem);
}

internal PolylineItem(Overlay sourcePolyline, string name)
:
base(sourcePolyline, name)
{
InitNode(sourcePolyline as PolylineItem);
InitDirN(sourcePolyline as PolylineItem);
}

internal PolylineItem(Overlay sourcePolyline, SequenceNumber parametersMap)
:
base(sourcePolyline, parametersMap)
{
// Unlike the other copy constructors, this one does not copy _inExtCoord. It recomputes it from
// the new parametersMap, or leaves it at its default when the value is not positive or the map is
// null.
if (parametersMap != null)
{
if(parametersMap.Value > 0 && IntermediateCoordinates.Length > 1)
{
Mathematics.GetNewGeoPoint(TotalLength, Scale, parametersMap.Value, 0d, ref _inExtCoord);
}
}

InitDirN(sourcePolyline as PolylineItem);
}

internal PolylineItem(Overlay sourcePolyline)
:
base(sourcePolyline)
{
InitNode(sourcePolyline as PolylineItem);
InitDirN(sourcePolyline as PolylineItem);
}

private void InitNode(PolylineItem source)
{
_inExtCoord = source._inExtCoord;
}

private void InitDirN(PolylineItem source)
{
_outExtCoord = source._outExtCoord;
}
#endregion

#region Private methods

/// <summary>
/// Draws the projected polyline with the given pen, using Cohen–Sutherland style outcodes: 1 is
/// left, 4 is right, 2 is above and 8 is below the clip box. A segment is skipped when both ends
/// share an outside bit. The method returns false only when the worker reports cancellation, which
/// is polled at every tenth index. It expects pointFs to hold at least
/// IntermediateCoordinates.Length entries.
/// </summary>
private bool IsInRectangle(System.Drawing.Graphics gr, System.Drawing.Pen pen, System.Drawing.PointF[] pointFs, int minX, int minY, int maxX, int maxY, ProgressWorker selectRect)
{
float lastX = pointFs[0].X;
float lastY = pointFs[0].Y;
int lastCode = 0;
if (lastX < (float)minX) lastCode |= 1;
else if (lastX >= (float)maxX) lastCode |= 4;
if (lastY < (float)minY) lastCode |= 2;
else if (lastY >= (float)maxY) lastCode |= 8;
int lastIndex = IntermediateCoordinates.Length - 1;
for (int i = 1; i < IntermediateCoordinates.Length; i++)
{
if (i % 10 == 0 && selectRect != null && selectRect.PollCancellation()) return false;
float x = pointFs[i].X;
float y = pointFs[i].Y;
int code = 0;
if (x < (float)minX) code = 1;
else if (x >= (float)maxX) code = 4;
if (y < (float)minY) code |= 2;
else if (y >= (float)maxY) code |= 8;
if ((lastCode & code) == 0)
{
// Short, fully visible segments other than the last one are skipped without moving last. This lets
// consecutive short steps merge. For example, from (0,0), (1,1), (3,3): the step to (1,1) is
// skipped, and then one line is drawn from (0,0) to (3,3).
if (Math.Abs(x - lastX) <= MinSegmentPixels && Math.Abs(y - lastY) <= MinSegmentPixels && i != lastIndex && code == 0 && lastCode == 0)
{
continue;
}
gr.DrawLine(pen, lastX, lastY, x, y);
}
lastX = x;
lastY = y;
lastCode = code;
}
return true;
}
#endregion

#region Internal methods

internal override Measurement Render(Graphics gr, MapViewport viewport, object context, OverlayResources resources, ProgressWorker worker)
{
// Without a worker, a fresh Measurement is returned. With a worker, the shared State object is
// reused, and IsVisible is reset so that every early return reports the line as not visible.
Measurement measurement = worker == null ? new Measurement() : State;
measurement.IsVisible = false;
if (IntermediateCoordinates.Length == 0) return measurement;

PointDouble minPoint = resources.FirstPoint;
PointDouble maxPoint = resources.SecondPoint;
viewport.DrawPoint(MinLat, MinLng, minPoint, context);
viewport.DrawPoint(MaxLat, MaxLng, maxPoint, context);
int minX = resources.ClipMinX;
int minY = resources.ClipMinY;
int maxX = resources.ClipMaxX;
int maxY = resources.ClipMaxY;

// Screen Y grows downward, so the (MinLat, MinLng) corner projects to the larger Y. This test is
// true when the projected box lies wholly outside the clip rectangle.
if (minX >= maxPoint.Longitude || minPoint.Longitude >= maxX || minY >= minPoint.Latitude || maxPoint.Latitude >= maxY)
{
// Even when the line itself is off screen, a line with context still draws its connector from the
// last vertex to Origin, because that connector may cross the view.
if (!HasContext || Origin == null) return measurement;
resources.LinePen.Color = LineColor;
resources.LinePen.Width = LineWidth;
int last = IntermediateCoordinates.Length - 1;
viewport.DrawIntermediatePoint(IntermediateCoordinates[last], minPoint, context);
viewport.DrawPoint(Origin.Latitude, Origin.Longitude, maxPoint, context);
float fromX = (float)minPoint.Longitude;
float fromY = (float)minPoint.Latitude;
float toX = (float)maxPoint.Longitude;
float toY = (float)maxPoint.Latitude;
gr.DrawLine(resources.LinePen, fromX, fromY, toX, toY);
if (resources.ShowDistances)
{
double distance = Mathematics.GetDistance(IntermediateCoordinates[last].Latitude, IntermediateCoordinates[last].Longitude, Origin.Latitude, Origin.Longitude);
DrawSegmentLabel(gr, resources, distance, fromX, fromY, toX, toY, true, minX, minY, maxX, maxY);
}
return measurement;
}

double centerX = (maxPoint.Longitude + minPoint.Longitude) / 2d;
double centerY = (maxPoint.Latitude + minPoint.Latitude) / 2d;
int imageWidth = 10;
bool hasImage = TryGetImageWidth(ref imageWidth, resources);
double width = maxPoint.Longitude - minPoint.Longitude;
double height = minPoint.Latitude - maxPoint.Latitude;

// A line of 10 pixels or less in both directions, with no context, is not drawn unless
// DrawSmallObjects is set. It is reported as visible but inactive only when an image width is
// available.
if (width <= 10d && height <= 10d && !HasContext && !resources.DrawSmallObjects)
{
if (!hasImage) return measurement;
measurement.IsVisible = true;
measurement.IsActive = false;
measurement.Count = imageWidth;
measurement.Width = centerX;
measurement.Height = centerY;
measurement.Weight = width;
measurement.IsEnabled = hasImage;
return measurement;
}

// The scratch PointDouble maxPoint is overwritten for each vertex below, which is why the
// previously projected box corners cannot be reused after this point.
PointF[] points = worker != null ? ScreenPoints : new PointF[IntermediateCoordinates.Length];
Pen exteriorPen = null;
if (HasContext)
{
// If UseInnerExterior is set but _inExtCoord is not ready, no band is drawn; the outer coordinate
// is not used as a fallback.
if (resources.UseInnerExterior)
{
if (_inExtCoord.IsReady)
{
viewport.DrawPoint(TotalLength, Scale, minPoint, context);
double offset = minPoint.Latitude;
viewport.DrawIntermediatePoint(_inExtCoord, minPoint, context);
offset -= minPoint.Latitude;
exteriorPen = resources.ExteriorPen;
// The band spans the offset on both sides of the line, so the pen is twice the projected gap. For
// example, if the centre projects to Y 200 and the offset point to Y 185, the pen width is 30.
exteriorPen.Width = (float)offset * 2f;
exteriorPen.Color = Color.FromArgb(80, FillColor);
}
}
else if (_outExtCoord.IsReady)
{
viewport.DrawPoint(TotalLength, Scale, minPoint, context);
double offset = minPoint.Latitude;
viewport.DrawIntermediatePoint(_outExtCoord, minPoint, context);
offset -= minPoint.Latitude;
exteriorPen = resources.ExteriorPen;
exteriorPen.Width = (float)offset * 2f;
exteriorPen.Color = Color.FromArgb(60, FillColor);
}
}

for (int i = 0; i < IntermediateCoordinates.Length; i++)
{
if (i % 10 == 0 && worker != null && worker.PollCancellation()) return measurement;
viewport.DrawIntermediatePoint(IntermediateCoordinates[i], maxPoint, context);
points[i].X = (float)maxPoint.Longitude;
points[i].Y = (float)maxPoint.Latitude;
}

if (IntermediateCoordinates.Length > 1)
{
// Drawing order puts the translucent band underneath, then the widened LineTextColor halo for
// simplified lines, then the line itself on top. Any cancellation ends Render with IsVisible still
// false.
if (exteriorPen != null && !IsInRectangle(gr, exteriorPen, points, minX, minY, maxX, maxY, worker)) return measurement;
Pen linePen = resources.LinePen;
if (IsSimplified)
{
linePen.Color = LineTextColor;
linePen.Width = LineWidth + 4f;
if (!IsInRectangle(gr, linePen, points, minX, minY, maxX, maxY, worker)) return measurement;
}
linePen.Color = LineColor;
linePen.Width = LineWidth;
if (!IsInRectangle(gr, linePen, points, minX, minY, maxX, maxY, worker)) return measurement;
}

// With the default width of 10, once the box exceeds 30 pixels in either direction, the anchor
// reported in Width and Height moves from the box centre to the first vertex.
int threshold = 3 * imageWidth;
if (width > threshold || height > threshold)
{
centerX = points[0].X;
centerY = points[0].Y;
}

if (HasContext)
{
bool showDistances = resources.ShowDistances;
float originX = 0f;
float originY = 0f;
if (Origin != null)
{
Pen originPen = resources.LinePen;
originPen.Color = LineColor;
originPen.Width = LineWidth;
viewport.DrawPoint(Origin.Latitude, Origin.Longitude, minPoint, context);
originX = (float)minPoint.Longitude;
originY = (float)minPoint.Latitude;
int last = IntermediateCoordinates.Length - 1;
gr.DrawLine(originPen, points[last].X, points[last].Y, originX, originY);
}

Rectangle nodeRect = new Rectangle(0, 0, 16, 16);
// Each vertex gets a 16×16 node image centred on it. Selected vertices use the selected image, and
// the lock serialises drawing of the shared image object across concurrent renders.
for (int i = 0; i < points.Length; i++)
{
if (i % 10 == 0 && worker != null && worker.PollCancellation()) return measurement;
nodeRect.X = (int)(points[i].X - 8f);
nodeRect.Y = (int)(points[i].Y - 8f);
if (IntermediateCoordinates[i].IsSelect)
{
lock (resources.SelectedNodeImage)
{
gr.DrawImageUnscaledAndClipped(resources.SelectedNodeImage, nodeRect);
}
}
else
{
lock (resources.NodeImage)
{
gr.DrawImageUnscaledAndClipped(resources.NodeImage, nodeRect);
}
}
}

if (showDistances)
{
// A true result from DrawSegments ends Render early, leaving IsVisible false.
if (DrawSegments(gr, points, SegmentLengths, resources, minX, minY, maxX, maxY, worker, true)) return measurement;
if (Origin != null)
{
int last = IntermediateCoordinates.Length - 1;
double distance = Mathematics.GetDistance(IntermediateCoordinates[last].Latitude, IntermediateCoordinates[last].Longitude, Origin.Latitude, Origin.Longitude);
DrawSegmentLabel(gr, resources, distance, points[last].X, points[last].Y, originX, originY, true, minX, minY, maxX, maxY);
}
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

/// <summary>
/// Screen-space hit test. A small line counts as hit only through its image at the box centre. Any
/// other line is hit when some segment not trivially rejected by its outcodes gives
/// DistanceFromPointToLineSegment below 64.
/// </summary>
internal override bool HitTest(double x, double y, MapViewport viewport, object context, OverlayResources resources)
{
if (IntermediateCoordinates.Length <= 1) return false;

PointDouble point = resources.FirstPoint;
PointDouble maxPoint = resources.SecondPoint;
viewport.DrawPoint(MinLat, MinLng, point, context);
viewport.DrawPoint(MaxLat, MaxLng, maxPoint, context);
int minX = resources.ClipMinX;
int minY = resources.ClipMinY;
int maxX = resources.ClipMaxX;
int maxY = resources.ClipMaxY;
if (minX >= maxPoint.Longitude || point.Longitude >= maxX || minY >= point.Latitude || maxPoint.Latitude >= maxY) return false;

int imageWidth = 10;
bool hasImage = TryGetImageWidth(ref imageWidth, resources);
// Image widths below 10 are raised to 10, so very small lines are always judged by their image
// rather than by their segments.
if (imageWidth < 10) imageWidth = 10;

if (maxPoint.Longitude - point.Longitude <= imageWidth && point.Latitude - maxPoint.Latitude <= imageWidth)
{
return hasImage && ContainsPoint((maxPoint.Longitude + point.Longitude) / 2d, (maxPoint.Latitude + point.Latitude) / 2d, x, y);
}

viewport.DrawIntermediatePoint(IntermediateCoordinates[0], point, context);
double lastX = point.Longitude;
double lastY = point.Latitude;
int lastCode = 0;
if (lastX < minX) lastCode |= 1;
else if (lastX >= maxX) lastCode |= 4;
if (lastY < minY) lastCode |= 2;
else if (lastY >= maxY) lastCode |= 8;

for (int i = 1; i < IntermediateCoordinates.Length; i++)
{
viewport.DrawIntermediatePoint(IntermediateCoordinates[i], point, context);
double pointX = point.Longitude;
double pointY = point.Latitude;
int code = 0;
if (pointX < minX) code |= 1;
else if (pointX >= maxX) code |= 4;
if (pointY < minY) code |= 2;
else if (pointY >= maxY) code |= 8;
if ((lastCode & code) == 0 && Mathematics.DistanceFromPointToLineSegment(lastX, lastY, pointX, pointY, x, y) < 64d)
{
return true;
}
lastCode = code;
lastX = pointX;
lastY = pointY;
}
return false;
}

/// <summary>
/// Rectangle selection requires containment: every projected vertex must lie strictly inside the
/// rectangle. Touching or crossing it is not enough.
/// </summary>
internal override bool HitTest(PointDouble topLeft, PointDouble bottomRight, MapViewport viewport, object context, OverlayResources resources)
{
if (IntermediateCoordinates.Length <= 1) return false;

PointDouble point = resources.FirstPoint;
PointDouble maxPoint = resources.SecondPoint;
viewport.DrawPoint(MinLat, MinLng, point, context);
viewport.DrawPoint(MaxLat, MaxLng, maxPoint, context);
if (resources.ClipMinX >= maxPoint.Longitude || point.Longitude >= resources.ClipMaxX || resources.ClipMinY >= point.Latitude || maxPoint.Latitude >= resources.ClipMaxY) return false;

double minX = double.MaxValue;
double maxX = double.MinValue;
double minY = double.MaxValue;
double maxY = double.MinValue;
for (int i = 0; i < IntermediateCoordinates.Length; i++)
{
viewport.DrawIntermediatePoint(IntermediateCoordinates[i], point, context);
double pointX = point.Longitude;
double pointY = point.Latitude;
if (minX > pointX) minX = pointX;
if (maxX < pointX) maxX = pointX;
if (minY > pointY) minY = pointY;
if (maxY < pointY) maxY = pointY;
}

return topLeft.Longitude < minX && maxX < bottomRight.Longitude && topLeft.Latitude < minY && maxY < bottomRight.Latitude;
}

/// <summary>
/// A vertex is grabbed when the cursor is within 8 pixels of it on both axes, and the returned
/// offset is vertex minus cursor. Otherwise, the nearest point on the first close segment becomes a
/// new coordinate tagged with that segment's end index. Clipping here uses the whole view rather
/// than the resource clip box.
/// </summary>
internal override RouteSegmentSet CreateHandle(double x, double y, MapViewport viewport, object context)
{
if (IntermediateCoordinates.Length == 0) return null;

int minX = 0;
int minY = 0;
int maxX = viewport.ViewWidth;
int maxY = viewport.ViewHeight;
PointDouble point = new PointDouble();
for (int i = 0; i < IntermediateCoordinates.Length; i++)
{
viewport.DrawIntermediatePoint(IntermediateCoordinates[i], point, context);
float pointX = (float)point.Longitude;
float pointY = (float)point.Latitude;
// ScreenOutline is refreshed as vertices are projected. An early vertex hit returns before the
// remaining entries are updated, which is harmless because the segment pass below then does not
// run.
ScreenOutline[i].X = pointX;
ScreenOutline[i].Y = pointY;
if (pointX - 8f < x && x < pointX + 8f && pointY - 8f < y && y < pointY + 8f)
{
return new RouteSegmentSet(i, true, IntermediateCoordinates[i], new PointF((float)(pointX - x), (float)(pointY - y)), false, -1);
}
}

float lastX = ScreenOutline[0].X;
float lastY = ScreenOutline[0].Y;
int lastCode = 0;
if (lastX < minX) lastCode |= 1;
else if (lastX >= maxX) lastCode |= 4;
if (lastY < minY) lastCode |= 2;
else if (lastY >= maxY) lastCode |= 8;

for (int i = 1; i < ScreenOutline.Length; i++)
{
float pointX = ScreenOutline[i].X;
float pointY = ScreenOutline[i].Y;
int code = 0;
if (pointX < minX) code |= 1;
else if (pointX >= maxX) code |= 4;
if (pointY < minY) code |= 2;
else if (pointY >= maxY) code |= 8;
if ((lastCode & code) == 0 && Mathematics.DistanceFromPointToLineSegment(lastX, lastY, pointX, pointY, x, y) < 64d)
{
PointDouble nearest = new PointDouble();
Mathematics.GetPointOnSegment(lastX, lastY, pointX, pointY, x, y, nearest);
double nearestX = nearest.Longitude;
double nearestY = nearest.Latitude;
// The nearest point is in screen space and is converted back through DrawRoutePoint, so nearest
// then holds geographic latitude and longitude.
viewport.DrawRoutePoint(nearestX, nearestY, nearest, context);
GeoClasses.IntermediateCoordinates coordinates = default(GeoClasses.IntermediateCoordinates);
coordinates.SetIntermediateCoordinates(nearest.Latitude, nearest.Longitude);
return new RouteSegmentSet(i, false, coordinates, new PointF((float)(nearestX - x), (float)(nearestY - y)), false, -1);
}
lastCode = code;
lastX = pointX;
lastY = pointY;
}
return null;
}

internal override RouteSegmentSet CreateHandle(int left, int top, int right, int bottom, MapViewport viewport, object context)
{
// Degenerate rectangles return null. Reversed corners are swapped so that left ≤ right and top ≤
// bottom before testing.
if (IntermediateCoordinates.Length <= 1) return null;
if (left == right) return null;
if (top == bottom) return null;

if (left > right)
{
int swap = right;
right = left;
left = swap;
}
if (top > bottom)
{
int swap = bottom;
bottom = top;
top = swap;
}

List<RouteSegment> segments = new List<RouteSegment>();
PointDouble point = new PointDouble();
for (int i = 0; i < IntermediateCoordinates.Length; i++)
{
viewport.DrawIntermediatePoint(IntermediateCoordinates[i], point, context);
float pointX = (float)point.Longitude;
float pointY = (float)point.Latitude;
ScreenOutline[i].X = pointX;
ScreenOutline[i].Y = pointY;
// A vertex is collected only when its whole 16×16 node box lies strictly inside the rectangle.
if (pointX - 8f > left && right > pointX + 8f && pointY - 8f > top && bottom > pointY + 8f)
{
segments.Add(new RouteSegment(i, IntermediateCoordinates[i], false, -1));
}
}

if (segments.Count > 0)
{
return new RouteSegmentSet(segments.ToArray(), new PointF(0f, 0f), true);
}
return null;
}

/// <summary>
/// Always reports overlap, so callers can never skip this overlay on the grounds of disjoint
/// bounds.
/// </summary>
internal override bool IsBoundsDisjoint(Overlay other)
{
return false;
}

internal static bool ExportToFile(string fileName, KMLPolyline polyline, KMLStyle style)
{
// Lines with fewer than two points are not written.
if (polyline == null || polyline.Points == null || polyline.Points.Count <= 1) return false;

try
{
List<KMLSinglePoint> points = polyline.Points;
// Six header lines come before one line per point: four fixed strings, the style line, and the
// point count.
string[] lines = new string[points.Count + 6];
lines[0] = ResourceStringTable.GetString(16144);
lines[1] = ResourceStringTable.GetString(16139);
lines[2] = ResourceStringTable.GetString(16187);
lines[3] = ResourceStringTable.GetString(16132);
// The same resource string that separates fields on the style line is stripped from the name, so
// the name cannot add extra fields.
string name = polyline.Name.Replace(ResourceStringTable.GetString(16137), "");
int lineWidth = 3;
int lineColor = 8323298;
if (style != null && style.Line != null)
{
lineWidth = (int)style.Line.Width;
Color color = style.Line.Color;
// The colour is packed with blue in the high byte and red in the low byte. Pure red gives 255, and
// pure blue gives 16711680. The width is truncated to an integer.
lineColor = color.B << 16 | color.G << 8 | color.R;
}
lines[4] = ResourceStringTable.GetString(16215) + lineWidth.ToString() + ResourceStringTable.GetString(16137) + lineColor.ToString() + ResourceStringTable.GetString(16137) + name + ResourceStringTable.GetString(16208);
lines[5] = points.Count.ToString();
for (int i = 0; i < points.Count; i++)
{
KMLSinglePoint point = points[i];
// InvariantCulture keeps the decimal separator the same regardless of the machine's locale.
lines[6 + i] = string.Format(CultureInfo.InvariantCulture, ResourceStringTable.GetString(16219), point.Lat, point.Lng);
}
// Written with code page 1251. Any I/O or encoding failure is caught below and reported as false.
File.WriteAllLines(fileName, lines, Encoding.GetEncoding(1251));
return true;
}
catch (Exception ex)
{
// The TRACE define at the top of the file keeps this Trace.WriteLine call compiled in.
Trace.WriteLine(ResourceStringTable.GetString(16254) + ex.Message);
return false;
}
}

internal override bool IsVisible(MapViewport viewport, object context, OverlayResources resources)
{
if (IntermediateCoordinates.Length <= 1) return false;

PointDouble minPoint = resources.FirstPoint;
PointDouble maxPoint = resources.SecondPoint;
viewport.DrawPoint(MinLat, MinLng, minPoint, context);
viewport.DrawPoint(MaxLat, MaxLng, maxPoint, context);
// This is the negation of Render's off-screen test, but lines with fewer than two points are never
// visible here.
return resources.ClipMinX < maxPoint.Longitude && minPoint.Longitude < resources.ClipMaxX && resources.ClipMinY < minPoint.Latitude && maxPoint.Latitude < resources.ClipMaxY;
}

internal static bool HasMultiplePoints(KMLGeoObject geoObject)
{
// Non-polyline objects and polylines with one point or none return false.
return geoObject is KMLPolyline polyline && polyline.Points.Count > 1;
}
#endregion
}
