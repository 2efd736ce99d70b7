using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using AGInterfaces;
using KML;

namespace AutoGRAPHFieldsProcessing.UI
{
    /// <summary>
    /// The parts of the field computation the other pieces call: the raster types, the projection's
    /// latitude terms, reading the fields and tracks from the shell, and sweeping the units of an
    /// implement over the raster.
    /// </summary>
    public partial class FieldsProcessing
    {
        /// <summary>
        /// Terms of one latitude that the forward projection needs: its cosine and tangent, the
        /// radius of curvature in the prime vertical and the meridian arc from the equator.
        /// </summary>
        public sealed class LatitudeParams
        {
            internal double Cos;
            internal double Tan;
            internal double Radius;
            internal double MeridionalArc;
        }

        /// <summary>
        /// Geographic frame of a field, in degrees.
        /// </summary>
        public sealed class Extent
        {
            internal double South;
            internal double North;
            internal double West;
            internal double East;

            internal double CenterLatitude => (South + North) / 2d;

            internal double CenterLongitude => (West + East) / 2d;
        }

        /// <summary>
        /// Projected frame of a field, in raster units at the current scale.
        /// </summary>
        public sealed class Bounds
        {
            internal double Left;
            internal double Right;
            internal double Top;
            internal double Bottom;

            /// <summary>
            /// Cells the frame takes with a margin of the given size on every side, rounded up.
            /// </summary>
            internal Size GetSize(double margin)
            {
                return new Size((int)Math.Ceiling(Right - Left + 2d * margin), (int)Math.Ceiling(Top - Bottom + 2d * margin));
            }
        }

        /// <summary>
        /// The projected corners and side middles of a field's geographic frame.
        /// </summary>
        public sealed class Corners
        {
            internal AreaPoint NorthWest;
            internal AreaPoint North;
            internal AreaPoint NorthEast;
            internal AreaPoint West;
            internal AreaPoint East;
            internal AreaPoint SouthWest;
            internal AreaPoint South;
            internal AreaPoint SouthEast;
        }

        /// <summary>
        /// One field made ready for the tracks: its scale, its raster, where its centre sits on the
        /// raster and its frames.
        /// </summary>
        public sealed class Tab
        {
            internal Scale Scale;
            internal Matrix Matrix;
            internal AreaPoint Offset;
            internal Extent Extent;
            internal Bounds Bounds;

            internal Tab(Scale scale, Matrix matrix, AreaPoint offset, Extent extent, Bounds bounds)
            {
                Scale = scale;
                Matrix = matrix;
                Offset = offset;
                Extent = extent;
                Bounds = bounds;
            }
        }

        public partial class Scale
        {
            /// <summary>
            /// Raster cells per projected metre.
            /// </summary>
            internal double Factor
            {
                get { return X; }
                set { X = value; }
            }

            /// <summary>
            /// Central meridian of the projection, in radians.
            /// </summary>
            internal double CentralMeridian
            {
                get { return Y; }
                set { Y = value; }
            }
        }

        public partial struct TUTMVarsAndConsts
        {
            internal double dn;
            internal double dp;
            internal double dq;
            internal double dr;
            internal double ds;
            internal double dt;
            internal double du;
            internal double dv;
            internal double dw;
            internal double dx;
            internal double dy;
            internal double dz;
            internal double ea;
            internal double eb;
            internal double ec;
            internal double ed;
            internal double ee;
            internal double ef;

            internal double EccPrimeSquared => du;

            internal double K0 => dv;

            internal double FalseEasting => dw;

            internal double FalseNorthing => dx;

            /// <summary>
            /// Latitude terms for a latitude in degrees: the prime-vertical radius
            /// N = a / sqrt(1 - e² sin²φ) and the meridian arc
            /// M = a (M1 φ - M2 sin 2φ + M3 sin 4φ - M4 sin 6φ).
            /// </summary>
            internal LatitudeParams GetLatitudeParams(double latitude)
            {
                double phi = latitude * Math.PI / 180d;
                double sin = Math.Sin(phi);
                double cos = Math.Cos(phi);
                return new LatitudeParams
                {
                    Cos = cos,
                    Tan = sin / cos,
                    Radius = dn / Math.Sqrt(1d - dt * sin * sin),
                    MeridionalArc = dn * (dy * phi - dz * Math.Sin(2d * phi) + ea * Math.Sin(4d * phi) - eb * Math.Sin(6d * phi))
                };
            }
        }

        internal sealed partial class GEOFENCE_AREA
        {
            /// <summary>
            /// The two measures are the areas, in square metres, that the point counters and the
            /// triangle counters stand for: one cell is 1 / scale² square metres.
            /// </summary>
            private void et()
            {
                double cellArea = 1d / (AreaScale.X * AreaScale.X);
                FirstMeasure = (PointsCounters.Counter1 + PointsCounters.Counter2 + PointsCounters.Counter3
                    + PointsCounters.Counter4 + PointsCounters.Counter5 + PointsCounters.Counter6) * cellArea;
                SecondMeasure = (TriangleCounters.Counter1 + TriangleCounters.Counter2 + TriangleCounters.Counter3
                    + TriangleCounters.Counter4) * cellArea;
            }
        }

        /// <summary>
        /// Reads, for each field that has a contour, the devices that were in it during the period:
        /// the stretch of each device's track from its first to its last point inside the field (with
        /// the points next to them outside), once for each implement of the device. Reports up to 20 percent of the progress.
        /// </summary>
        private List<GeoFenceImplements> GetGeoFences(IAutoGRAPHShell shellProvider, Guid[] deviceGuids, Guid[] geoFenceGuids,
            ReportTimeSpan period, SourceType source, CancellationToken cancel, ReportProgress progress)
        {
            var result = new List<GeoFenceImplements>();
            var polygons = new List<Tuple<Guid, KMLPolygon>>();
            foreach (Guid geoFenceGuid in geoFenceGuids)
            {
                KMLPolygon polygon = df(geoFenceGuid);
                if (polygon != null && polygon.Points.Count > 2)
                {
                    polygons.Add(Tuple.Create(geoFenceGuid, polygon));
                }
            }
            if (polygons.Count == 0)
            {
                return result;
            }

            var fences = polygons.ToDictionary(p => p.Item1, p => new GeoFenceImplements(p.Item1));
            var viewer = shellProvider.Viewer;
            for (int index = 0; index < deviceGuids.Length; index++)
            {
                if (cancel.IsCancellationRequested)
                {
                    return new List<GeoFenceImplements>();
                }

                Guid deviceGuid = deviceGuids[index];
                GroupOrElementInfo[] implementNodes = shellProvider.GetElementNodes(ElementType.implement, deviceGuid, false);
                TrackPoint[] track = viewer.GetTrackPoints(deviceGuid, period, source);
                if (implementNodes != null && implementNodes.Length != 0 && track != null && track.Length != 0)
                {
                    foreach (var polygon in polygons)
                    {
                        int first = Array.FindIndex(track, p => IsInside(polygon.Item2, p.coordinates));
                        if (first < 0)
                        {
                            continue;
                        }
                        int last = Array.FindLastIndex(track, p => IsInside(polygon.Item2, p.coordinates));
                        // The points just before entering and just after leaving are kept, so the
                        // segments that cross the contour are swept too.
                        first = Math.Max(0, first - 1);
                        last = Math.Min(track.Length - 1, last + 1);
                        TrackPoint[] stretch = track.Skip(first).Take(last - first + 1).ToArray();

                        var device = new DeviceImplements(deviceGuid, shellProvider);
                        device.GeoFenceTime = new ReportTimeSpan(stretch[0].udt, stretch[stretch.Length - 1].udt);
                        device.Implements = implementNodes.Select(node =>
                            new ImplementTrackPoints(node.GUID, stretch[0].udt, stretch[stretch.Length - 1].udt, TimeZoneInfo.Local, polygon.Item1, shellProvider)
                            {
                                TrackPoints = stretch
                            }).ToArray();
                        fences[polygon.Item1].AddDeviceImplements(device);
                    }
                }

                if (progress != null)
                {
                    progress((index + 1) * 20 / deviceGuids.Length, null);
                }
            }

            return fences.Values.Where(f => f.GetDevicesImplements().Length != 0).ToList();
        }

        /// <summary>
        /// Contour of the field, or null when the field has none or it is not a polygon.
        /// </summary>
        private KMLPolygon df(Guid geoFenceGuid)
        {
            var uiShell = shell as AGInterfaces.UI.IAutoGRAPHShell;
            GroupOrElementInfo info = shell.GetElementNodeInfo(ElementType.GeoFence, geoFenceGuid);
            if (uiShell == null || info == null)
            {
                return null;
            }
            return uiShell.GetKMLObjectWithOutStyle(info) as KMLPolygon;
        }

        /// <summary>
        /// Forgets the area polygons made for the previous run.
        /// </summary>
        private void dm()
        {
            polygons.Clear();
        }

        /// <summary>
        /// Even–odd test of a point against the contour and its holes, on latitude and longitude.
        /// </summary>
        private static bool IsInside(KMLPolygon polygon, Coordinates coordinates)
        {
            if (!IsInside(polygon.Points, coordinates))
            {
                return false;
            }
            return !polygon.Holes.Any(hole => IsInside(hole, coordinates));
        }

        private static bool IsInside(IList<KMLSinglePoint> ring, Coordinates coordinates)
        {
            bool inside = false;
            for (int i = 0, j = ring.Count - 1; i < ring.Count; j = i++)
            {
                KMLSinglePoint a = ring[i];
                KMLSinglePoint b = ring[j];
                if ((a.Latitude > coordinates.latitude) != (b.Latitude > coordinates.latitude)
                    && coordinates.longitude < (b.Longitude - a.Longitude) * (coordinates.latitude - a.Latitude) / (b.Latitude - a.Latitude) + a.Longitude)
                {
                    inside = !inside;
                }
            }
            return inside;
        }

        /// <summary>
        /// Geographic frame of the contour.
        /// </summary>
        private FieldsProcessing.Extent GetPointGeoFence(KMLPolygon poly)
        {
            return new FieldsProcessing.Extent
            {
                South = poly.Points.Min(p => p.Latitude),
                North = poly.Points.Max(p => p.Latitude),
                West = poly.Points.Min(p => p.Longitude),
                East = poly.Points.Max(p => p.Longitude)
            };
        }

        /// <summary>
        /// Raster positions of a ring of the contour.
        /// </summary>
        private PointF[] GetPolygonPoints(FieldsProcessing.Scale scale, IEnumerable<KMLSinglePoint> points, AreaPoint offset)
        {
            return points.Select(p =>
            {
                AreaPoint point = ToAreaPoint(scale, utm.GetLatitudeParams(p.Latitude), p.Longitude);
                point.Move(offset);
                return new PointF((float)point.X, (float)point.Y);
            }).ToArray();
        }

        /// <summary>
        /// Filter of a working segment. Without a known previous course (zero offsets) every segment
        /// passes; otherwise the turn from that course to the new point must be one that at least
        /// one unit clears.
        /// </summary>
        private static bool IsSegmentValid(int sqFilterIndex, AreaPoint previous, double offsetX, double offsetY, AreaPoint current, Unit[] units)
        {
            if (units == null || units.Length == 0 || (offsetX.Equals(0d) && offsetY.Equals(0d)))
            {
                return true;
            }
            double direction = Math.Atan2(offsetY, offsetX);
            return CheckUnitClearance(sqFilterIndex, current, direction, GetSquaredDistance(previous, current), previous, units);
        }

        /// <summary>
        /// Adds a point to the run of the last three working points and returns the new count. A run
        /// that starts anew forgets the points of the previous one; a full run drops its oldest point.
        /// </summary>
        private static int AddPoint(AreaPoint[] points, int count, AreaPoint point, int[] implements, int implement)
        {
            if (count == 0)
            {
                Array.Clear(points, 0, points.Length);
            }
            else if (count == points.Length)
            {
                Array.Copy(points, 1, points, 0, count - 1);
                Array.Copy(implements, 1, implements, 0, count - 1);
                count--;
            }
            points[count] = point;
            implements[count] = implement;
            return count + 1;
        }

        /// <summary>
        /// Sweeps the last segment of the run with the units that worked at its start, turning from
        /// the course of the segment before it where there is one.
        /// </summary>
        private bool CoverSegment(IList<int[]> sensArr, Matrix matrix, IList<Unit> units, AreaPoint[] points, int[] implements, int count)
        {
            double course = GetAngle(points[count - 2], points[count - 1]);
            double addCourse = 0d;
            if (count == 3)
            {
                addCourse = course - GetAngle(points[0], points[1]);
                if (addCourse > Math.PI)
                {
                    addCourse -= 2 * Math.PI;
                }
                else if (addCourse <= -Math.PI)
                {
                    addCourse += 2 * Math.PI;
                }
            }
            return CreateFigureInInspectArea(sensArr, implements[count - 2], matrix, units, points, course, addCourse);
        }

        /// <summary>
        /// Fills the strip one unit covers along the segment from start to end: the quadrangle
        /// between the unit's left and right edges at both ends. Returns true if the strip reached
        /// cells of the field.
        /// </summary>
        private bool cg(IList<int[]> sensArr, Matrix matrix, Unit unit, AreaPoint start, AreaPoint end, double course, double addCourse)
        {
            if (start.X.Equals(end.X) && start.Y.Equals(end.Y))
            {
                return false;
            }
            double normalX = -Math.Sin(course);
            double normalY = Math.Cos(course);
            var figure = new[]
            {
                new AreaPoint(start.X + normalX * unit.LeftWidth, start.Y + normalY * unit.LeftWidth),
                new AreaPoint(end.X + normalX * unit.LeftWidth, end.Y + normalY * unit.LeftWidth),
                new AreaPoint(end.X + normalX * unit.RightWidth, end.Y + normalY * unit.RightWidth),
                new AreaPoint(start.X + normalX * unit.RightWidth, start.Y + normalY * unit.RightWidth)
            };
            // The scan fill takes downward edges as the right side of a row, so the vertices go
            // clockwise on the raster.
            double doubleArea = 0d;
            for (int i = 0; i < figure.Length; i++)
            {
                AreaPoint a = figure[i];
                AreaPoint b = figure[(i + 1) % figure.Length];
                doubleArea += a.X * b.Y - b.X * a.Y;
            }
            if (doubleArea < 0d)
            {
                Array.Reverse(figure);
            }
            return SensIntters(sensArr, matrix, figure, figure.Length);
        }

        /// <summary>
        /// Draws a line into the raster cell by cell, one pattern bit per cell, and returns the
        /// pattern where it stopped so that the next line goes on with it.
        /// </summary>
        private static uint DrawLine(byte[,] grid, AreaPoint start, AreaPoint end, uint pattern)
        {
            Point from = start.ToPoint();
            Point to = end.ToPoint();
            int width = grid.GetLength(0);
            int height = grid.GetLength(1);
            int dx = Math.Abs(to.X - from.X);
            int dy = -Math.Abs(to.Y - from.Y);
            int stepX = from.X < to.X ? 1 : -1;
            int stepY = from.Y < to.Y ? 1 : -1;
            int error = dx + dy;
            while (true)
            {
                pattern = cd(grid, from, pattern, width, height);
                if (from == to)
                {
                    return pattern;
                }
                int error2 = 2 * error;
                if (error2 >= dy)
                {
                    error += dy;
                    from.X += stepX;
                }
                if (error2 <= dx)
                {
                    error += dx;
                    from.Y += stepY;
                }
            }
        }

        /// <summary>
        /// Marks one cell of a line (bit 6) when the pattern's low bit is set and the cell lies on
        /// the raster; returns the pattern turned on by one bit.
        /// </summary>
        private static uint cd(byte[,] grid, Point point, uint pattern, int width, int height)
        {
            if ((pattern & 1u) != 0u && point.X >= 0 && point.X < width && point.Y >= 0 && point.Y < height)
            {
                grid[point.X, point.Y] |= 64;
            }
            return RotateRight(pattern);
        }

        /// <summary>
        /// Picture of an implement going along the given path: the strips of the units switched on in
        /// the pen mask, the path itself dashed and the edges of the chosen unit drawn solid. The
        /// units are scaled so that the implement takes a third of the picture's width.
        /// </summary>
        public Bitmap DrawTrackPreview(AreaPoint[] points, List<Unit> units, int width, int height, int unitIndex, uint penMask)
        {
            if (points == null || points.Length < 2 || units == null || units.Count == 0 || width <= 0 || height <= 0)
            {
                return null;
            }

            double left = units.Min(u => u.Offset - u.Width / 2d);
            double right = units.Max(u => u.Offset + u.Width / 2d);
            double span = right - left;
            double scale = span > 0d ? width / 3d / span : 1d;

            // The scaled edges are written into copies, so the caller's units keep their own.
            List<Unit> scaled = units.Select(u => new Unit { Name = u.Name, Width = u.Width, Offset = u.Offset, Sensor = u.Sensor }).ToList();
            SetUnitsScale(scaled, scale);

            var matrix = new Matrix(new byte[width, height]);
            var lines = new int[6][];
            for (int i = 0; i < lines.Length; i++)
            {
                lines[i] = new int[height];
            }

            var run = new AreaPoint[3];
            var implements = new int[3];
            int count = 0;
            uint dashPattern = 2863311530u;
            for (int i = 0; i < points.Length; i++)
            {
                count = AddPoint(run, count, points[i], implements, (int)penMask);
                if (count >= 2)
                {
                    CoverSegment(lines, matrix, scaled, run, implements, count);
                    dashPattern = DrawLine(matrix.Bytes, run[count - 2], run[count - 1], dashPattern);

                    if (unitIndex >= 0 && unitIndex < scaled.Count)
                    {
                        Unit unit = scaled[unitIndex];
                        AreaPoint start = run[count - 2];
                        AreaPoint end = run[count - 1];
                        double course = GetAngle(start, end);
                        double normalX = -Math.Sin(course);
                        double normalY = Math.Cos(course);
                        foreach (double edge in new[] { unit.LeftWidth, unit.RightWidth })
                        {
                            DrawLine(matrix.Bytes,
                                new AreaPoint(start.X + normalX * edge, start.Y + normalY * edge),
                                new AreaPoint(end.X + normalX * edge, end.Y + normalY * edge),
                                uint.MaxValue);
                        }
                    }
                }
            }

            return matrix.GetBmp8();
        }
    }
}
