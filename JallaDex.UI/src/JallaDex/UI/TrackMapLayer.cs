/*
 * Hit-tests and draws one car's route on the map layer. The three hit tests each take a click
 * point in screen pixels and a LevelValue filter. A filter of None lets every test run, and any
 * other value allows only the matching test. Each test projects geographic points through the
 * viewport, skips points outside the view, and returns a LabelPlacement for the first item under
 * the click, or null. DrawRoute builds screen slices first and then paints in a fixed order:
 * routes, markers and the polyline, then the track line passes, then point boxes, then photos, so
 * later passes sit on top.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using AGInterfaces;
using GeoClasses;
using JallaDex;
using JallaDex.UI;

// The rest of the global TrackMapLayer (its hit tests and route drawing).
    internal sealed partial class TrackMapLayer : ShellHost
    {
        private LabelPlacement HitTestStatuses(CarInfoForMap car, TrackPoint[] trackPoints, double x, double y,
            bool showStatuses, TrackStatusesInfo[] statusesInfo, MapViewport viewport, LevelValue level)
        {
            if (!showStatuses || statusesInfo == null)
                return null;
            if (level != LevelValue.None && level != LevelValue.Statuses)
                return null;

            // Fetched once and passed to every DrawPoint call, so projection state is not looked
            // up again for each point.
            var layerData = viewport.GetLayerData();
            var screenPoint = new PointDouble();

            // Margin is half the line thickness (LineThickness 6 gives 3), so an icon anchored
            // just outside the view edge still counts.
            var margin = LineThickness >> 1;
            var minX = 0 - margin;
            var minY = 0 - margin;

            var maxX = viewport.ViewWidth + margin;
            var maxY = viewport.ViewHeight + margin;

            // Status groups, statuses within a group and points within a status are all walked
            // from the end backwards, so the last matching entry in array order wins.
            var infoIndex = statusesInfo.Length - 1;
            while (infoIndex > -1)
            {
                var info = statusesInfo[infoIndex];
                var firstStatusIndex = info.firstStatusIndex;
                var lastStatusIndex = info.lastStatusIndex;
                var description = info.description;
                var trackStatuses = info.trackStatuses;
                if (trackStatuses != null)
                {
                    for (var statusIndex = trackStatuses.Length - 1; statusIndex > -1; --statusIndex)
                    {
                        AGInterfaces.TrackStatuses status = trackStatuses[statusIndex];
                        // Only entries that are the UI subtype carry images; any other status has
                        // no icon here and is skipped.
                        if (!(status is AGInterfaces.UI.TrackStatuses uiStatus)) continue;
                        var images = uiStatus.images;
                        var image = images == null || images.Length == 0 ? null : images[0];
                        var points = status.statuses;
                        if (image == null || points == null) continue;
                        var onState = status.onState;
                        int width, height;
                        // Width and height are read under a lock on the image, so the read is
                        // serialised with other code that locks the same image.
                        lock (image)
                        {
                            width = image.Width;
                            height = image.Height;
                        }

                        var alignment = status.imageAlignment;
                        // The alignment picks a fraction of the icon size to shift by. For
                        // example, a scale of 0.5 on a 16-pixel icon moves the box 8 pixels left
                        // of the anchor.
                        var offsetX = AlignScaleX[(int) alignment]*width;
                        var offsetY = AlignScaleY[(int) alignment]*height;
                        for (var pointIndex = points.Length - 1; pointIndex > -1; --pointIndex)
                        {
                            var statusPoint = points[pointIndex];
                            var coordinates = statusPoint.coordinates;
                            viewport.DrawPoint(coordinates.latitude, coordinates.longitude, screenPoint, layerData);
                            var screenX = (float) screenPoint.Longitude;
                            var screenY = (float) screenPoint.Latitude;
                            // The comparisons are strict on both sides, so a point exactly on the
                            // widened edge is treated as off-screen.
                            if (screenX <= minX || screenX >= maxX) continue;
                            if (screenY <= minY || screenY >= maxY) continue;
                            var left = (int) (screenX - offsetX);
                            var top = (int) (screenY - offsetY);
                            var right = left + width;
                            var bottom = top + height;
                            // The hit box is strictly inside left..right and top..bottom, so a
                            // click exactly on the left or right edge misses.
                            if (left >= x || x >= right) continue;
                            if (top >= y || y >= bottom) continue;
                            var index = statusPoint.index;

                            // The final label joins the group description, a fixed separator
                            // string, the status description, and this prefix followed by the text
                            // from FormatStatusLabel for this point's position within the status.
                            var label = ResourceStringTable.GetString(23007);
                            label += FormatStatusLabel(pointIndex, statusIndex, onState, index, firstStatusIndex,
                                lastStatusIndex, points.Length);

                            // The label anchor is the box centre, because + binds tighter than >>.
                            // For left 10 and right 26 this gives 18.
                            return new LabelPlacement(
                                new CarMapState(car, trackPoints,
                                    description + ResourceStringTable.GetString(23001) + status.description + label,
                                    info.name, statusPoint), new PointF(left + right >> 1, top + bottom >> 1),
                                LevelValue.Statuses);
                        }
                    }
                }

                --infoIndex;
            }

            return null;
        }

        private LabelPlacement HitTestTrack(CarInfoForMap car, double x, double y, TrackPoint[] trackPoints,
            IntermediateCoordinates[] coordinates, MapViewport viewport, LevelValue level)
        {
            // Screen coordinates are read from coordinates[i] for each trackPoints[i], so both
            // arrays must be the same length.
            if (trackPoints == null || trackPoints.Length == 0 || coordinates == null ||
                coordinates.Length != trackPoints.Length)
                return null;
            if (level != LevelValue.None && level != LevelValue.Track)
                return null;

            var screenPoint = new PointDouble();
            object layerData = viewport.GetLayerData();
            var left = 0;
            var top = 0;
            var right = viewport.ViewWidth;
            var bottom = viewport.ViewHeight;
            // The hit tolerance is half the line thickness plus 6 pixels, then squared. For
            // LineThickness 4 this is 8, giving 64, and the distance result is compared against
            // that squared value.
            double tolerance = (LineThickness >> 1) + 6;
            tolerance *= tolerance;
            viewport.DrawIntermediatePoint(coordinates[0], screenPoint, layerData);
            double prevX = screenPoint.Longitude, prevY = screenPoint.Latitude;
            // This is an outcode: bit 1 means left of the view, 4 right, 2 above, 8 below. The
            // first point is coded before the loop so each segment can compare the codes of both
            // ends.
            var prevCode = 0;
            if (prevX < left)
            {
                prevCode |= 1;
            }
            else if (prevX >= right)
            {
                prevCode |= 4;
            }

            if (prevY < top)
            {
                prevCode |= 2;
            }
            else if (prevY >= bottom)
            {
                prevCode |= 8;
            }

            for (var i = 1; i < trackPoints.Length; ++i)
            {
                var point = trackPoints[i];
                viewport.DrawIntermediatePoint(coordinates[i], screenPoint, layerData);
                double curX = screenPoint.Longitude, curY = screenPoint.Latitude;
                var code = 0;
                if (curX < left)
                {
                    code |= 1;
                }
                else if (curX >= right)
                {
                    code |= 4;
                }

                if (curY < top)
                {
                    code |= 2;
                }
                else if (curY >= bottom)
                {
                    code |= 8;
                }

                // When both ends share an outcode bit, the whole segment lies on one outer side of
                // the view and cannot be on screen, so the distance test is skipped.
                if ((prevCode & code) == 0 &&
                    Mathematics.DistanceFromPointToLineSegment(prevX, prevY, curX, curY, x, y,
                        out var beyondStart, out var beyondEnd) < tolerance)
                {
                    // Squared distances from the click to each end decide which track point the
                    // hit reports. The label is placed at that end of the segment after it is
                    // trimmed to the view.
                    double dx1 = prevX - x, dy1 = prevY - y, dx2 = curX - x, dy2 = curY - y;
                    var prevPoint = trackPoints[i - 1];
                    var trimmed = Mathematics.TrimmingSegmentBoundaries(left, top, right, bottom, prevX, prevY,
                        curX, curY);
                    PointF labelPoint;
                    TrackPoint nearest;
                    if (dx1*dx1 + dy1*dy1 < dx2*dx2 + dy2*dy2)
                    {
                        nearest = prevPoint;
                        labelPoint = trimmed[0];
                    }
                    else
                    {
                        nearest = point;
                        labelPoint = trimmed[1];
                    }

                    var time = nearest.udt;
                    // The time is interpolated only when the segment has length and the click
                    // projects between its ends. Otherwise the time of the nearer point is used
                    // unchanged.
                    if ((prevX != curX || prevY != curY) && !beyondStart && !beyondEnd)
                    {
                        // GetPointOnSegment writes the projected click into screenPoint and
                        // returns the value used as the divisor. The signs of the offsets do not
                        // matter because both are squared.
                        var segmentLength = Mathematics.GetPointOnSegment(prevX, prevY, curX, curY, x, y,
                            screenPoint);
                        double offsetX = prevX - screenPoint.Longitude, offsetY = screenPoint.Latitude - prevY;
                        TimeSpan duration;
                        duration = point.udt - prevPoint.udt;
                        // For example, a squared offset of 25 over a returned value of 100 gives a
                        // factor of sqrt(0.25) = 0.5. On a 10-second segment the time is then 5
                        // seconds after prevPoint.
                        duration = TimeSpan.FromSeconds(
                            Math.Sqrt((offsetX*offsetX + offsetY*offsetY)/segmentLength)*duration.TotalSeconds);
                        time = prevPoint.udt + duration;
                    }

                    // The hit keeps both the nearest point's own time and the interpolated time.
                    return new LabelPlacement(new TrackSegmentHit(car, trackPoints, nearest.udt, time), labelPoint,
                        LevelValue.Track);
                }

                prevCode = code;
                prevX = curX;
                prevY = curY;
            }

            return null;
        }

        private LabelPlacement HitTestPhotos(CarInfoForMap car, double x, double y, PhotoInfo[] photos,
            MapViewport viewport, LevelValue level, bool showPhotos)
        {
            // Photos are tested in array order, so the first one under the click wins. This
            // differs from the reverse order used for statuses.
            if (photos == null || photos.Length == 0 ||
                (level != LevelValue.None && level != LevelValue.Photos) || !showPhotos)
                return null;
            var layerData = viewport.GetLayerData();
            var left = 0;
            var top = 0;
            var right = viewport.ViewWidth;
            var bottom = viewport.ViewHeight;
            var screenPoint = new PointDouble();
            for (var i = 0; i < photos.Length; ++i)
            {
                var photo = photos[i];
                var crds = photo.Crds;
                viewport.DrawPoint(crds.latitude, crds.longitude, screenPoint, layerData);
                var photoX = (int) screenPoint.Longitude;
                var photoY = (int) screenPoint.Latitude;
                // Photos whose rounded anchor is on or beyond any view edge are skipped before the
                // icon box test.
                if (left >= photoX || photoX >= right || top >= photoY || photoY >= bottom)
                    continue;
                // Each photo icon is a 16-by-16 box centred on the anchor: 8 pixels each way.
                int iconLeft = photoX - 8, iconTop = photoY - 8;
                int iconRight = iconLeft + 16, iconBottom = iconTop + 16;
                if (iconLeft >= x || x >= iconRight || iconTop >= y || y >= iconBottom) continue;
                return new LabelPlacement(new PhotoHit(car, photo), new PointF(photoX, photoY), LevelValue.Photos);
            }

            return null;
        }

        // отрисовать слой
        private bool DrawRoute(TrackPoint[] trackPoints, IntermediateCoordinates[] coordinates, CircleSet[] circles,
            Coordinates[] polyline, PhotoInfo[] photos, PhotoStyle[] routes, LayerSlice[] slices,
            Color color, DrawContext context, CarDisplayState state, ProgressWorker worker, bool clear)
        {
            // Returns false when BuildTrackPoints yields no slices, and then nothing is drawn. The
            // returned array replaces the passed slices for the rest of the method.
            var builtSlices = BuildTrackPoints(trackPoints, coordinates, slices, worker, context);
            slices = builtSlices;
            if (slices == null)
                return false;

            var graphics = context.Canvas;
            if (clear)
                graphics.Clear(Color.Transparent);
            // These layers are painted before the track, so the track lines cover them.
            DrawRoutes(routes, worker, context);
            DrawMarkers(circles, worker, context);
            DrawPolyline(polyline, worker, context);

            var drawSegments = state.IsFollowing;
            var width = state.SelectedIndex;
            // In the active pass the solid pen is 2 pixels wider than the final width and black,
            // so the coloured pass drawn later leaves a dark outline.
            var dashedPen = new Pen(Color.Black, 1f);
            var solidPen = new Pen(Color.Black, width + 2f);
            solidPen.StartCap = solidPen.EndCap = LineCap.Round;
            // Both radii depend on width. For width 3 the outer radius is 8.5 and the inner radius
            // is 5.5.
            context.Context.OuterRadius = (width + 14f)/2f;
            context.Context.InnerRadius = (width + 8f)/2f;

            if (state.IsActive)
            {
                // slices[i + 1] is paired with trackPoints[i], so the attributes and colour of
                // point i style the segment that ends at the next slice.
                for (var i = 0; i < slices.Length - 1; ++i)
                {
                    // Cancellation is polled every 10 segments. A cancel only breaks this loop,
                    // and each later loop polls again at its own start.
                    if (i % 10 == 0 && worker != null && worker.PollCancellation())
                        break;
                    var slice = slices[i + 1];
                    var point = trackPoints[i];
                    if (slice.IsVisible)
                    {
                        var pen = point.attrs.HasFlag(TrackPointAttrs.Untransferred)
                            ? dashedPen
                            : solidPen;
                        // Far segments go through DrawClippedLine. Others are drawn directly with
                        // the graphics object.
                        if (slice.IsFar)
                            DrawClippedLine(pen, context, slice.Target, slice.Position);
                        else
                            graphics.DrawLine(pen, slice.Target, slice.Position);
                    }

                    if (drawSegments)
                        ProcessTrackSegment(slice, Color.Black, context);
                }
            }

            // The dash pattern is set only after the active pass, so in that pass untransferred
            // segments are drawn as plain 1-pixel lines.
            context.Context.Flush();
            solidPen.Width = width;
            dashedPen.DashPattern = new float[] {6f, 6f};
            dashedPen.DashStyle = DashStyle.Custom;

            // With ShowNames every segment uses the single colour passed in. Otherwise each
            // segment takes its own point's trackColor.
            if (context.ShowNames)
            {
                dashedPen.Color = color;
                solidPen.Color = color;
                for (var i = 0; i < slices.Length - 1; ++i)
                {
                    if (i % 10 == 0 && worker != null && worker.PollCancellation())
                        break;
                    var slice = slices[i + 1];
                    var point = trackPoints[i];
                    if (slice.IsVisible)
                    {
                        var pen = point.attrs.HasFlag(TrackPointAttrs.Untransferred)
                            ? dashedPen
                            : solidPen;
                        if (slice.IsFar)
                            DrawClippedLine(pen, context, slice.Target, slice.Position);
                        else
                            graphics.DrawLine(pen, slice.Target, slice.Position);
                    }

                    if (drawSegments)
                        ProcessTrackSegment(slice, color, context);
                }
            }
            else
            {
                for (var i = 0; i < slices.Length - 1; ++i)
                {
                    if (i % 10 == 0 && worker != null && worker.PollCancellation())
                        break;
                    var slice = slices[i + 1];
                    var point = trackPoints[i];
                    var trackColor = point.trackColor;
                    if (slice.IsVisible)
                    {
                        var pen = point.attrs.HasFlag(TrackPointAttrs.Untransferred)
                            ? dashedPen
                            : solidPen;
                        // The shared pen's colour is overwritten for each segment, so the colour
                        // must be set before every draw.
                        pen.Color = trackColor;
                        if (slice.IsFar)
                            DrawClippedLine(pen, context, slice.Target, slice.Position);
                        else
                            graphics.DrawLine(pen, slice.Target, slice.Position);
                    }

                    if (drawSegments)
                        ProcessTrackSegment(slice, trackColor, context);
                }
            }

            // For final slices, this draws a 6-by-6 white box with a 1-pixel black border centred
            // on the slice position.
            if (state.IsHighlighted)
            {
                var brush = context.TextBrush;
                brush.Color = Color.White;
                solidPen.Width = 1f;
                solidPen.Color = Color.Black;
                const float boxWidth = 6f;
                const float boxHeight = 6f;
                // This loop indexes slices[i] directly, from 0 to trackPoints.Length - 1, unlike
                // the offset pairing used in the line passes.
                for (var i = 0; i < trackPoints.Length; ++i)
                {
                    if (i % 10 == 0 && worker != null && worker.PollCancellation())
                        break;

                    var slice = slices[i];
                    if (slice.IsFinal)
                    {
                        var left = slice.Position.X - 3f;
                        var top = slice.Position.Y - 3f;
                        graphics.FillRectangle(brush, left, top, boxWidth, boxHeight);
                        graphics.DrawRectangle(solidPen, left, top, boxWidth, boxHeight);
                    }
                }
            }

            // Photos are drawn last, so they sit above every track pass. The pens are disposed
            // only after that.
            DrawPhotos(photos, worker, context);
            dashedPen.Dispose();
            solidPen.Dispose();
            return true;
        }
    }
