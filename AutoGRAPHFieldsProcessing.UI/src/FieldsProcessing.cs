/*
 * Turns geofence polygons and device tracks into processed fields, each a raster of a field drawn
 * on a local transverse Mercator grid. FieldsComputing loads the geofences and hands them to one
 * of three processing paths chosen by element type. CreateTab projects a polygon's extent, picks a
 * scale and offset and rasterizes the polygon into a Matrix; ProcessTrack then projects each track
 * point with that same scale and offset, sweeps the matrix along working segments and, when files
 * are wanted, draws track lines and direction marks. UpdateFieldImage reads the result back as a
 * ProcessedField. Allocation failures are recorded in a static flag that CheckOutOfMemory reports.
 */
using AGInterfaces;
using KML;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Threading;

namespace AutoGRAPHFieldsProcessing.UI
{
    public partial class FieldsProcessing
    {
        /// <summary>
        /// Static, so it is shared by every instance; set when rasterizing throws in CreateTab or
        /// when GetBmp8 returns null in UpdateFieldImage.
        /// </summary>
        private static bool outOfMemory;
        private readonly System.Drawing.Brush fillBrush = new System.Drawing.SolidBrush(System.Drawing.Color.White);
        private readonly System.Drawing.Brush holeBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Gray);
        private FieldsProcessing.TUTMVarsAndConsts utm;
        /// <summary>
        /// The first value is the WGS-84 semi-major (equatorial) axis and the second the semi-minor
        /// (polar) axis, both in metres; they seed the projection constants in utm.
        /// </summary>
        private readonly double[] earthAxes = new double[] { 6378137,  // Earth's radius in WGS-84
                                                     6356752.3142 };

        /// <summary>
        /// Target pixel count of a field raster; CreateTab derives the scale factor so that the
        /// raster's width times height matches it.
        /// </summary>
        private const double AreaSquareSize = 50000000d;      // Area square size, sq. m.

        private const double TenDegrees = 0.17453292519943295; // 10 degrees

        private readonly Font labelFont = new Font(global::y.pq(13284), 8.0F);

        private readonly Brush labelBrush = new System.Drawing.SolidBrush(System.Drawing.Color.Black);

        private const double MarkStep = 100d;

        readonly private IAutoGRAPHShell shell;

        // product GUID
        private const string productId = "AC759035-86D0-44E5-A1B6-8EB8AB0277C8";

        /// <summary>
        /// Semi-transparent red fill with a transparent one-pixel outline.
        /// </summary>
        readonly private KMLStyle tabStyle = new KMLStyle(System.Drawing.Color.FromArgb(128, 255, 0, 0),
            System.Drawing.Color.Green, 1)
        {
            ID = global::y.pq(13309),
            Fill = new KMLStylePolygon { Color = System.Drawing.Color.FromArgb(128, 255, 0, 0) },
            Line = new KMLStyleLine { Color = System.Drawing.Color.Transparent, Width = 1 }
        };
        readonly private List<KMLPolygon> polygons = new List<KMLPolygon>();

        private Bitmap bitmap;
        private Graphics graphics;

        /// <summary>
        /// Initializes the instance of the <see cref="FieldsProcessing"/> class.
        /// </summary>
        /// <param name="shell">AutoGRAPH interface shell.</param>
        public FieldsProcessing(IAutoGRAPHShell shell)
        {
            this.shell = shell;

            // Must run before any projection, because ToUtm reads EccPrimeSquared, K0 and the
            // false origin from utm.
            utm.Initialize(earthAxes[0], earthAxes[1]);

            // We need a small image
            bitmap = new Bitmap(1, 1);
            // Kept for the instance's lifetime and released in the finalizer.
            graphics = Graphics.FromImage(bitmap);
        }

        ~FieldsProcessing()
        {
            // The bitmap is disposed before the Graphics that was created from it.
            bitmap.Dispose();
            graphics.Dispose();
        }

        
        /// <summary>
        /// Reads the static flag, so a failure in any instance shows up in every instance.
        /// </summary>
        public bool CheckOutOfMemory() 
        { return outOfMemory; }

        /// <summary>
        /// Track processing.
        /// </summary>
        /// <returns>Processed fields.</returns>
        /// <param name="geoFences">Geozones identifier.</param>
        /// <param name="deviceGuids">Device identifiers.</param>
        /// <param name="period">Period.</param>
        /// <param name="divider">Element type.</param>
        /// <param name="sqFilterIndex">Filter index.</param>
        /// <param name="createFiles">Whether field images are created.</param>
        /// <param name="source">Data source type.</param>
        /// <param name="progress">Progress changed.</param>
        /// <param name="cancel">Cancellation token.</param>
        public IEnumerable<ProcessedField> FieldsComputing(System.Guid[] geoFences,
            System.Guid[] deviceGuids,
            AGInterfaces.ReportTimeSpan period,
            AGInterfaces.SourceType source,
            ElementType divider = ElementType.Square,
            int sqFilterIndex = 1,
            bool createFiles = false,
            CancellationToken cancel = default,
            ReportProgress progress = null)
        {
            // Returns an empty array when no geofence is found, without choosing a path.
            var queFences = GetGeoFences(shell, deviceGuids, geoFences, period, source, cancel, progress);

            if (!queFences.Any())
                return new ProcessedField[0];

            // Circle, Point and Square each pick a different processing path; any other value
            // falls through to an empty result.
            switch (divider)
            {
                case ElementType.Circle:
                    return this.ProcessingFieldsBasicDevicesImplements(queFences, sqFilterIndex, createFiles, cancel, progress);

                case ElementType.Point:
                    return ProcessingFieldsImplements(queFences, sqFilterIndex, createFiles, cancel, progress);

                case ElementType.Square:
                    return this.ProcessGeofences(queFences, sqFilterIndex, createFiles, cancel, progress);
            }

            return new ProcessedField[0];
        }

        private FieldsProcessing.Tab CreateTab(KMLPolygon poly)
        {
            FieldsProcessing.Extent extent = this.GetPointGeoFence(poly);

            var south = utm.GetLatitudeParams(extent.South);
            var center = utm.GetLatitudeParams(extent.CenterLatitude);
            var north = utm.GetLatitudeParams(extent.North);

            // Starts with factor 1 and the central meridian at the extent's centre longitude in
            // radians, so the first pass measures the field in unscaled projected units.
            var scale = new FieldsProcessing.Scale(1, extent.CenterLongitude * Math.PI / 180);
            var bounds = GetBounds(this.GetCorners(scale, south, center, north, extent));

            double pixelSize = 5;
            var size = bounds.GetSize(pixelSize);

            // The first size is doubled before the factor is taken from it.
            size.Width <<= 1;
            size.Height <<= 1;

            // Multiplying width and height by this factor keeps their ratio and makes their
            // product AreaSquareSize. Example: width 2000 and height 500 give sqrt(5e7 * 4) /
            // 2000, about 7.07, and 14142 by 3536 is about 5e7.
            scale.Factor = Math.Sqrt(AreaSquareSize * size.Width / size.Height) / size.Width;

            pixelSize *= scale.Factor;

            // Corners are projected again because ToAreaPoint applies the new factor.
            bounds = GetBounds(this.GetCorners(scale, south, center, north, extent));
            size = bounds.GetSize(pixelSize);

            // Uses the size from before the doubling below, so the bounds' centre is placed
            // relative to half of the final raster and the field keeps room around it.
            var offset = new AreaPoint(size.Width - (bounds.Left + bounds.Right) / 2.0d, size.Height + (bounds.Bottom + bounds.Top) / 2.0d);

            size.Width <<= 1;
            size.Height <<= 1;

            Matrix matrix = null;
            try
            {
                matrix = this.ComputeGraph(scale, size, poly, offset);
            }
            catch (Exception)
            {
                // Any exception, not only an out-of-memory one, sets the flag; the tab is still
                // built, with a null matrix.
                outOfMemory = true;
            }

            return new FieldsProcessing.Tab(scale, matrix, offset, extent, bounds);
        }

        /// <summary>
        /// Builds a 32-bit raster in which the field interior is white and the holes are gray.
        /// Holes are drawn after the outline so they overwrite the fill. (Mono's GDI+ draws only on
        /// 24- and 32-bit bitmaps, so a 16-bit raster cannot be drawn on there.)
        /// </summary>
        private Matrix ComputeGraph(FieldsProcessing.Scale scale, Size size, KMLPolygon poly, AreaPoint offset)
        {
            // Width and height come from CreateTab's doubled size, so memory use grows with the
            // product AreaSquareSize sets.
            Bitmap image = new Bitmap(
                size.Width,
                size.Height,
                System.Drawing.Imaging.PixelFormat.Format32bppRgb);

            // The outline and the holes go through the same scale and offset that CreateTab
            // computed, so every ring lines up on the raster.
            var points = GetPolygonPoints(scale, poly.Points, offset);

            using (Graphics canvas = System.Drawing.Graphics.FromImage(image))
            {
                canvas.FillPolygon(fillBrush, points);
                foreach (var hole in poly.Holes)
                {
                    points = GetPolygonPoints(scale, hole, offset);
                    canvas.FillPolygon(holeBrush, points);
                }
            }
            // The Graphics has already been disposed here, so the drawing on the image is finished
            // before Matrix reads it.
            return new Matrix(image);
        }

        private FieldsProcessing.Corners GetCorners(FieldsProcessing.Scale scale,
            FieldsProcessing.LatitudeParams south,
            FieldsProcessing.LatitudeParams center,
            FieldsProcessing.LatitudeParams north,
            FieldsProcessing.Extent extent)
        {
            return new FieldsProcessing.Corners
            {
                NorthWest = ToAreaPoint(scale, north, extent.West),
                North = ToAreaPoint(scale, north, extent.CenterLongitude),
                NorthEast = ToAreaPoint(scale, north, extent.East),
                West = ToAreaPoint(scale, center, extent.West),
                East = ToAreaPoint(scale, center, extent.East),
                SouthWest = ToAreaPoint(scale, south, extent.West),
                South = ToAreaPoint(scale, south, extent.CenterLongitude),
                SouthEast = ToAreaPoint(scale, south, extent.East)
            };
        }

        /// <summary>
        /// Meridians and parallels project as curves, so an edge's midpoint can lie beyond its two
        /// corners; each side is therefore the extreme of three points. Left is the smallest X of
        /// NorthWest, SouthWest and West, Bottom the smallest Y of SouthWest, SouthEast and South,
        /// and Right and Top the matching largest values.
        /// </summary>
        private static FieldsProcessing.Bounds GetBounds(
            FieldsProcessing.Corners corners)
        {
            FieldsProcessing.Bounds bounds = new FieldsProcessing.Bounds();
            bounds.Left = corners.NorthWest.X < corners.SouthWest.X ? corners.NorthWest.X : corners.SouthWest.X;
            if (bounds.Left > corners.West.X)
            {
                bounds.Left = corners.West.X;
            }
            bounds.Bottom = corners.SouthWest.Y < corners.SouthEast.Y ? corners.SouthWest.Y : corners.SouthEast.Y;
            if (bounds.Bottom > corners.South.Y)
            {
                bounds.Bottom = corners.South.Y;
            }
            bounds.Right = corners.NorthEast.X > corners.SouthEast.X ? corners.NorthEast.X : corners.SouthEast.X;
            if (bounds.Right < corners.East.X)
            {
                bounds.Right = corners.East.X;
            }
            bounds.Top = corners.NorthWest.Y > corners.NorthEast.Y ? corners.NorthWest.Y : corners.NorthEast.Y;
            if (bounds.Top < corners.North.Y)
            {
                bounds.Top = corners.North.Y;
            }
            return bounds;
        }

        private AreaPoint ToAreaPoint(FieldsProcessing.Scale scale, FieldsProcessing.LatitudeParams latitude, double longitude)
        {
            // Projects first, then scales the projected point by the current factor.
            AreaPoint areaPoint = this.ToUtm(latitude, longitude, scale.CentralMeridian);
            areaPoint.SetScale(scale.Factor);
            return areaPoint;
        }

        private AreaPoint ToUtm(FieldsProcessing.LatitudeParams latitude, double longitude, double centralMeridian)
        {
            // Degrees to radians; the central meridian is already in radians.
            longitude *= 0.017453292519943295;
            // Longitude offset from the central meridian times cos(latitude), the series variable
            // A; latitude-only terms come precomputed in LatitudeParams, so one latitude's values
            // serve several longitudes.
            double a = (longitude - centralMeridian) * latitude.Cos;
            double t = latitude.Tan * latitude.Tan;
            double c = utm.EccPrimeSquared * latitude.Cos * latitude.Cos;
            double a2 = a * a;
            double a3 = a2 * a;
            double a4 = a3 * a;
            double a5 = a4 * a;
            double a6 = a5 * a;
            double t2 = t * t;
            double c2 = c * c;

            // Transverse Mercator easting series up to A^5, using the radius of curvature, the
            // squared second eccentricity and the scale factor K0.
            double x = utm.FalseEasting + utm.K0 * latitude.Radius * (a + (1.0 - t + c) * a3 / 6.0 + (5.0 - 18.0 * t + t2 + 72.0 * c - 58.0 * utm.EccPrimeSquared) * a5 / 120.0);
            // Northing series up to A^6, built on the meridional arc length to this latitude.
            double y = utm.FalseNorthing + utm.K0 * (latitude.MeridionalArc + latitude.Radius * latitude.Tan * (a2 / 2.0 + (5.0 - t + 9.0 * c + 4.0 * c2) * a4 / 24.0 + (61.0 - 58.0 * t + t2 + 600.0 * c - 330.0 * utm.EccPrimeSquared) * a6 / 720.0));

            return new AreaPoint(x, y);
        }

        /// <summary>
        /// For each unit, the edges are the scaled offset plus or minus half the scaled width.
        /// Example: width 10, offset 2, scale 3 gives centre 6, left -9, right 21, squares 81 and
        /// 441.
        /// </summary>
        private static void SetUnitsScale(IEnumerable<Unit> units, double scale)
        {
            foreach (var unit in units)
            {
                double width = unit.Width * scale;
                double center = unit.Offset * scale;
                double left = center - width / 2,
                right = center + width / 2;

                // Exact equality skips units whose edges are unchanged, so the squares are
                // recomputed only when needed.
                if (unit.RightWidth.Equals(right) && unit.LeftWidth.Equals(left))
                { continue; }

                unit.LeftWidth = left;
                unit.LeftWidth2 = unit.LeftWidth * unit.LeftWidth;

                unit.RightWidth = right;
                unit.RightWidth2 = unit.RightWidth * unit.RightWidth;
            }
        }

        private ProcessedField UpdateFieldImage(FieldsProcessing.Tab tab, bool createFiles)
        {
            ProcessedField field;
            Bitmap image;

            // The field data is taken before the createFiles check, so a ProcessedField comes back
            // in either case.
            field = tab.Matrix.GetProcessedField(tab.Scale.Factor);

            if (createFiles == false)
            {
                return field;
            }

            field.BindingPoints = this.DrawFrame(tab);

            image = tab.Matrix.GetBmp8();

            // A null 8-bit image sets the failure flag, and the field is returned without an image
            // but keeps its binding points.
            if (image == null)
            { 
                outOfMemory = true; 

                return field; 
            }

            field.FieldImage = image;

            return field;
        }

        private bool ProcessTrack(
            ImplementTrackPoints trackPoints,
            FieldsProcessing.Tab tab,
            int sqFilterIndex,
            bool createFiles,
            double fieldPercent, int fieldIndex, int totalPoints, int processedPoints, CancellationToken cancel, ReportProgress progress)
        {
            // Returns false for a null or empty track and on cancellation, and true once the whole
            // track has been walked.
            var queTrackPoints = trackPoints.TrackPoints;

            if (queTrackPoints == null)
            {
                return false;
            }

            if (trackPoints.TrackPoints.Length == 0)
            {
                return false;
            }

            double fieldProgress = fieldIndex * fieldPercent;

            var firstPoint = trackPoints.TrackPoints[0];
            uint solidPattern = uint.MaxValue;
            // Both patterns are replaced by DrawLine's return value, so each line style continues
            // across successive segments.
            uint dashPattern = 2863311530u;
            double offsetX = 0.0;
            double offsetY = 0.0;
            // Sliding buffers of at most three working points and their implement flags, filled by
            // AddPoint, with count holding how many are in use.
            var implements = new int[3];
            var points = new AreaPoint[3];
            // Six per-row buffers, each as tall as the matrix, shared by CoverSegment and
            // MarkLineDirection.
            var lines = new int[6][];
            for (var i = 0; i < 6; i++)
            {
                lines[i] = new int[tab.Matrix.Height];
            }

            var previous = ToAreaPoint(tab.Scale, utm.GetLatitudeParams(firstPoint.coordinates.latitude), firstPoint.coordinates.longitude);
            // Moved by the tab offset so track points fall on the same pixels as the rasterized
            // polygon; the raw coordinates are kept alongside.
            previous.Move(tab.Offset);
            previous.Coordinates = firstPoint.coordinates;
            points[0] = previous;
            implements[0] = firstPoint.implements;

            // totalPoints is a copy local to this call; the increment counts the first point, and
            // the final check below relies on it.
            totalPoints++;

            double nextMark = MarkStep;
            double markedDistance = 0.0;
            double distance = 0.0;
            int tickCount = Environment.TickCount;
            int count = 1;
            int length = trackPoints.TrackPoints.Length;

            for (var index = 1; index < length; index++)
            {
                var trackPoint = trackPoints.TrackPoints[index];
                var current = ToAreaPoint(tab.Scale, utm.GetLatitudeParams(trackPoint.coordinates.latitude), trackPoint.coordinates.longitude);
                current.Move(tab.Offset);
                current.Coordinates = trackPoint.coordinates;

                bool isValid = true;
                var previousPoint = trackPoints.TrackPoints[index - 1];

                // Filtering applies only when the previous point was working and not a break;
                // otherwise the working polyline is closed and the hop is drawn dashed.
                if (!previousPoint.attrs.HasFlag(TrackPointAttrs.Break) && previousPoint.implements != 0)
                {
                    isValid = IsSegmentValid(sqFilterIndex, points[count - 1], offsetX, offsetY, current, trackPoints.Units);
                }
                else
                {
                    // Draws the last buffered working segment in solid before the buffer is
                    // emptied.
                    if (count >= 2 && trackPoints.Units != null && createFiles)
                    {
                        solidPattern = DrawLine(tab.Matrix.Bytes, points[count - 2], points[count - 1], solidPattern);
                    }

                    count = 0;

                    if (createFiles)
                    {
                        dashPattern = DrawLine(tab.Matrix.Bytes, previous, current, dashPattern);
                    }
                }

                if (isValid)
                {
                    count = AddPoint(points, count, current, implements, trackPoint.implements);
                    // The segment just closed is swept by the units that worked at its start.
                    if (count >= 2 && trackPoints.Units != null)
                    {
                        CoverSegment(lines, tab.Matrix, trackPoints.Units, points, implements, count);
                    }
                    // Only valid segments add to the distance and move previous, so a rejected
                    // point is bridged by the next accepted one.
                    distance += previous.GetDistance(current);

                    if (createFiles)
                    {
                        // Example: nextMark 100 and distance 130 give overshoot 30;
                        // MarkLineDirection receives the segment length since the last accepted
                        // point and that overshoot, and its return moves nextMark ahead.
                        double overshoot = distance - nextMark;
                        if (overshoot >= 0.0)
                        {
                            nextMark += MarkLineDirection(lines, tab.Matrix.Bytes, distance - markedDistance, overshoot, previous, current);
                        }
                    }

                    previous = current;
                    markedDistance = distance;
                }
                else
                {
                    // A rejected point is not buffered, but its implement flags replace those of
                    // the last buffered point.
                    implements[count - 1] = trackPoint.implements;
                }

                if (cancel.IsCancellationRequested)
                {
                    return false;
                }

                // Progress is reported at most about every 100 ms. Example: fieldIndex 1 and
                // fieldPercent 40 give fieldProgress 40; with processedPoints 0, index 50 and
                // totalPoints 100 the report is 20 + 40 + 20 = 80.
                if (Environment.TickCount - tickCount > 100)
                {
                    if (progress != null)
                    {
                        double pointsProgress = (double)(processedPoints + index) / totalPoints * fieldPercent;
                        progress((int)(20d + fieldProgress + pointsProgress), null);
                    }
                    tickCount = Environment.TickCount;
                }
            }

            // Draws the final buffered working segment, which no break closed inside the loop.
            if (count >= 2 && trackPoints.Units != null && createFiles)
            {
                DrawLine(tab.Matrix.Bytes, points[count - 2], points[count - 1], solidPattern);
            }

            // Only when this track holds the last of the counted points is the field reported as
            // complete.
            if (progress != null && totalPoints == processedPoints + 1 + length)
            {
                progress((int)(20d + fieldProgress + fieldPercent), null);
            }

            return true;
        }
    }
}
