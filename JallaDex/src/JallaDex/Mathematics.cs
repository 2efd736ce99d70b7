using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
namespace JallaDex
{
    public sealed partial class Mathematics
    {
        /// <summary>
        /// Threshold on the cosine of the destination latitude in GetNewGeoPoint and
        /// ComputeDestinationPoint; below it the point is treated as a pole and keeps the start
        /// longitude, so the code never divides by a near-zero cosine.
        /// </summary>
        internal const Double Tolerance = 1e-6;
        /// <summary>
        /// Lower bound for the denominator in AxesEllipseInvert; a smaller denominator keeps the
        /// start longitude instead of taking the square root of a very large ratio.
        /// </summary>
        internal const Double Epsilon = 1e-12;
        /// <summary>
        /// Sphere radius used by GetDistance and GetNewGeoPoint, and through them by
        /// GetAreaPolygone, MergerPolyline and ConvertPointToPolygone; ComputeDestinationPoint,
        /// AxesEllipseInvert and GetDistanceEccentricity use the 6378137 m literal instead.
        /// </summary>
        internal const Double EarthRadius = 6371023;            // [m]  Радиус Земли
        internal const int PixelScale = 1073741824;             // 2^30
        /// <summary>
        /// Pixel units per degree of longitude in GeoToPixel and PixelToGeo: 180 × 5965232.3555… =
        /// 1 073 741 824 = PixelScale, so longitudes of ±180° map to ±PixelScale.
        /// </summary>
        internal const Double ProjectionScaleX = 5965232.355555556;
        /// <summary>
        /// Multiplier for the Mercator ordinate ln(tan(lat/2 + 45°)). It equals PixelScale / π, the
        /// same number of units per radian that ProjectionScaleX gives per radian of longitude, so
        /// both axes share one scale.
        /// </summary>
        internal const Double ProjectionScaleY = 341782637.7882158;
        /// <summary>
        /// Эллипсоид WGS-84: квадрат второго эксцентриситета
        /// </summary>
        internal const Double EccentricitySquared = 6.739496742337e-3;
        /// <summary>
        /// Половина градуса в радианах
        /// </summary>
        internal const Double HalfDegreeInRadians = 8.726646259971648e-3;
        /// <summary>
        /// Equals 2 × 180/π. PixelToGeo multiplies by it to turn the half-angle atan(e^y) − π/4
        /// back into full degrees.
        /// </summary>
        internal const double DoubleDegreesPerRadian = 114.59155902616465;


        /// <summary>
        /// Расстояние между начальной и конечной координатами (сферическая теорема косинусов)
        /// </summary>
        public static Double GetDistance(Double Lat1, Double Lon1, Double Lat2, Double Lon2)
        {
            // Exactly equal coordinates return 0.0 at once, without evaluating acos of a sum that
            // rounding can push slightly off 1.
            if (!(Lat1 == Lat2) || !(Lon1 == Lon2))
            {
                // All four inputs are in degrees and are converted to radians for the
                // trigonometry.
                Double lat1 = Lat1 * (Math.PI / 180.0);
                Double lat2;
                Double lon1;
                Double lon2;
                Double centralAngle;
                lat2 = Lat2 * (Math.PI / 180.0);
                lon1 = Lon1 * (Math.PI / 180.0);
                lon2 = Lon2 * (Math.PI / 180.0);
                // Spherical law of cosines: cos c = sin φ1 sin φ2 + cos φ1 cos φ2 cos Δλ. The
                // clamp to [−1, 1] keeps Math.Acos from returning NaN when rounding pushes the sum
                // just outside that range, which can happen for nearly equal or nearly antipodal
                // points.
                centralAngle = Math.Acos(Math.Max(-1.0, Math.Min(1.0, Math.Sin(lat1) * Math.Sin(lat2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Cos(lon2 - lon1))));
                // Arc length is radius × central angle. Example: (0°, 0°) to (0°, 1°) gives an
                // angle of 0.0174533 rad, and 6371023 × 0.0174533 ≈ 111 195 m.
                return EarthRadius * centralAngle;
            }
            else
                return 0.0;
        }

        /// <summary>
        /// The sign of the cross product puts the point left or right of the directed line;
        /// collinear points are then split by position along the segment.
        /// </summary>
        /// <summary>The longitude (radians) brought into -π..π, from either side of the date line.</summary>
        private static double WrapLongitude(double lon) => ((lon + Math.PI) % (2.0 * Math.PI) + 2.0 * Math.PI) % (2.0 * Math.PI) - Math.PI;

        /// <summary>
        /// Places (x, y) against the directed segment (x1, y1)→(x2, y2). EdgeType is the only
        /// caller: it uses Left and Right to detect ray crossings and Between, Origin and
        /// Destination to detect boundary hits.
        /// </summary>
        private static PointSegmentPosition ClassifyPoint(Double x1, Double y1, Double x2, Double y2, Double x, Double y)
        {
            Double ax = x2 - x1;
            Double ay = y2 - y1;
            Double bx = x - x1;
            Double by = y - y1;
            // s is the z component of cross(a, b); it is positive when the point lies
            // counterclockwise of the segment direction in a y-up frame. Example: segment
            // (0,0)→(10,0) and point (5,3) give s = 10·3 − 5·0 = 30 > 0, so the result is Left.
            Double s = ax * by - bx * ay;
            if (s > 0.0)
                return PointSegmentPosition.Left;
            if (s < 0.0)
                return PointSegmentPosition.Right;
            // From here on the point is collinear with the segment. A negative product on either
            // axis means b points opposite to a, so the point lies before the start.
            if (ax * bx < 0.0 || ay * by < 0.0)
                return PointSegmentPosition.Behind;
            // The point is collinear and ahead of the start, but farther from it than the
            // segment's length (both compared as squared lengths), so it lies past the end.
            if (ax * ax + ay * ay < bx * bx + by * by)
                return PointSegmentPosition.Beyond;
            // Exact coordinate equality picks out the two endpoints; any collinear point still
            // left lies strictly inside the segment.
            if (x1 == x && y1 == y)
                return PointSegmentPosition.Origin;
            if (x2 == x && y2 == y)
                return PointSegmentPosition.Destination;
            return PointSegmentPosition.Between;
        }

        /// <summary>
        /// Decides how one polygon edge affects a horizontal ray cast from (x, y) toward +x, for
        /// the even–odd count in pointInsidePoligon.
        /// </summary>
        private static PointEdgeResult EdgeType(Double x1, Double y1, Double x2, Double y2, Double x, Double y)
        {
            switch (ClassifyPoint(x1, y1, x2, y2, x, y))
            {
                case PointSegmentPosition.Left:
                    // A point left of an upward edge has that edge on its +x side, so the ray
                    // crosses it when y falls in the half-open span (y1, y2]. The half-open span
                    // counts a vertex shared by two edges only once, so a ray through a vertex
                    // does not flip parity twice.
                    return (y1 < y && y <= y2) ? PointEdgeResult.Crossing : PointEdgeResult.Inessential;
                case PointSegmentPosition.Right:
                    // Mirror case for a downward edge, which again lies on the +x side of a point
                    // on its right; the span is (y2, y1].
                    return (y2 < y && y <= y1) ? PointEdgeResult.Crossing : PointEdgeResult.Inessential;
                case PointSegmentPosition.Between:
                case PointSegmentPosition.Origin:
                case PointSegmentPosition.Destination:
                    // A point on the segment itself, endpoints included, lies on the polygon
                    // boundary.
                    return PointEdgeResult.Touching;
                default:
                    // Collinear points outside the segment (Behind or Beyond) never count as
                    // crossings.
                    return PointEdgeResult.Inessential;
            }
        }

        /// <summary>
        /// Even–odd ray test over a closed ring of integer points: each crossing flips parity, and
        /// the first boundary hit returns BOUNDARY at once. An empty array skips the loop and gives
        /// OUTSIDE. IsCrossPolygonePoints calls it with Mercator pixel coordinates.
        /// </summary>
        public static ePointToPoly pointInsidePoligon(double X, double Y, Point[] pointf)
        {
            bool parity = false;
            for (int current = 0, next = 1; current < pointf.Length; current++, next++)
            {
                // next wraps to 0 on the last pass, so the closing edge from the last vertex back
                // to the first is tested without the ring having to repeat its first point.
                next %= pointf.Length;
                PointEdgeResult edge = EdgeType(pointf[current].X, pointf[current].Y, pointf[next].X, pointf[next].Y, X, Y);
                if (edge == PointEdgeResult.Touching)
                    return ePointToPoly.BOUNDARY;
                if (edge == PointEdgeResult.Crossing)
                    parity = !parity;
            }
            // An odd number of crossings means inside. Example: the square (0,0), (10,0), (10,10),
            // (0,10) and the point (5,5); only the edge (10,0)→(10,10) crosses, so parity ends
            // true and the result is INSIDE.
            return parity ? ePointToPoly.INSIDE : ePointToPoly.OUTSIDE;
        }

        /// <summary>
        /// Same test with Lng as x and Lat as y, so X must be a longitude and Y a latitude.
        /// Coordinates are compared as plain numbers, with no wrapping at ±180°.
        /// </summary>
        public static ePointToPoly pointInsidePoligon(double X, double Y, List<KML.KMLSinglePoint> pointf)
        {
            bool parity = false;
            for (int current = 0, next = 1; current < pointf.Count; current++, next++)
            {
                next %= pointf.Count;
                PointEdgeResult edge = EdgeType(pointf[current].Lng, pointf[current].Lat, pointf[next].Lng, pointf[next].Lat, X, Y);
                if (edge == PointEdgeResult.Touching)
                    return ePointToPoly.BOUNDARY;
                if (edge == PointEdgeResult.Crossing)
                    parity = !parity;
            }
            return parity ? ePointToPoly.INSIDE : ePointToPoly.OUTSIDE;
        }

        public static void GetNewGeoPoint(double Lat1, double Lon1, double distance, double azimuth, GeoClasses.PointDouble newPoint)
        {
            GetNewGeoPoint(Lat1, Lon1, distance, azimuth, ref newPoint.Latitude, ref newPoint.Longitude);
        }

        /// <summary>
        /// Destination on a sphere of radius EarthRadius after travelling distance metres from
        /// (Lat1, Lon1) on an initial bearing of azimuth degrees, measured clockwise from north.
        /// Results are in degrees.
        /// </summary>
        public static void GetNewGeoPoint(double Lat1, double Lon1, double distance, double azimuth, ref double Lat2, ref double Lon2)
        {
            double lat1 = Lat1 * (Math.PI / 180.0);
            double lon1 = Lon1 * (Math.PI / 180.0);
            // Angular distance in radians. Example: 111 195 m / 6371023 m ≈ 0.0174533 rad, which
            // is one degree.
            double angle = distance / EarthRadius;
            double course = azimuth * (Math.PI / 180.0);
            // sin φ2 = sin φ1 cos δ + cos φ1 sin δ cos θ. Starting on the equator with a
            // one-degree δ, θ = 0 gives φ2 = 1° and θ = 90° gives φ2 = 0.
            double lat2 = Math.Asin(Math.Sin(lat1) * Math.Cos(angle) + Math.Cos(lat1) * Math.Sin(angle) * Math.Cos(course));
            double cosLat2 = Math.Cos(lat2);
            double lon2;
            // At a pole cos φ2 is close to zero and longitude is undefined, so the start longitude
            // is kept instead of dividing by that cosine.
            if (Math.Abs(cosLat2) < Tolerance)
                lon2 = lon1;
            else
                lon2 = WrapLongitude(lon1 + Math.Asin(Math.Sin(course) * Math.Sin(angle) / cosLat2));
            // Continuing the one-degree example with θ = 90°, the longitude step is asin(sin 90° ·
            // sin δ / 1) = δ, so (0°, 0°) becomes (0°, 1°).
            Lat2 = lat2 * (180.0 / Math.PI);
            Lon2 = lon2 * (180.0 / Math.PI);
        }

        /// <summary>
        /// Same computation as GetNewGeoPoint but with a radius of 6378137 m, the WGS-84 semi-major
        /// axis; a given distance therefore gives a slightly smaller angle than it does with
        /// EarthRadius.
        /// </summary>
        internal static void ComputeDestinationPoint(double lat, double lon, double distance, double azimuth, GeoClasses.PointDouble point)
        {
            double lat1 = lat * (Math.PI / 180.0);
            double lon1 = lon * (Math.PI / 180.0);
            double angle = distance / 6378137.0;
            double course = azimuth * (Math.PI / 180.0);
            double lat2 = Math.Asin(Math.Sin(lat1) * Math.Cos(angle) + Math.Cos(lat1) * Math.Sin(angle) * Math.Cos(course));
            double cosLat2 = Math.Cos(lat2);
            double lon2;
            if (Math.Abs(cosLat2) < Tolerance)
                lon2 = lon1;
            else
                lon2 = WrapLongitude(lon1 + Math.Asin(Math.Sin(course) * Math.Sin(angle) / cosLat2));
            point.Latitude = lat2 * (180.0 / Math.PI);
            point.Longitude = lon2 * (180.0 / Math.PI);
        }

        /// <summary>
        /// Calls the AxesEllipse overload that returns latitude and longitude by reference, then
        /// stores both through SetIntermediateCoordinates. The locals start at 0.0 because ref
        /// arguments must be definitely assigned.
        /// </summary>
        public static void AxesEllipse(double Lat1, double Lon1, double distance, ref GeoClasses.IntermediateCoordinates newPoint)
        {
            double latitude = 0.0;
            double longitude = 0.0;
            AxesEllipse(Lat1, Lon1, distance, ref latitude, ref longitude);
            newPoint.SetIntermediateCoordinates(latitude, longitude);
        }

        /// <summary>
        /// Passes the Latitude and Longitude fields of axesEllipse by reference, so the overload
        /// writes straight into that object.
        /// </summary>
        public static void AxesEllipse(double Lat1, double Lon1, double distance, GeoClasses.PointDouble axesEllipse)
        {
            AxesEllipse(Lat1, Lon1, distance, ref axesEllipse.Latitude, ref axesEllipse.Longitude);
        }

        /// <summary>
        /// Moves from (Lat1, Lon1) due south by distance metres and west by a longitude offset, on
        /// a sphere of radius 6378137 m, and writes the result in degrees into axesEllipse.
        /// </summary>
        public static void AxesEllipseInvert(double Lat1, double Lon1, double distance, GeoClasses.PointDouble axesEllipse)
        {
            double lat1 = Lat1 * (Math.PI / 180.0);
            double lon1 = Lon1 * (Math.PI / 180.0);
            double angle = distance / 6378137.0;
            // Latitude drops by exactly the angular distance, as for travel along a meridian.
            double lat2 = lat1 - angle;
            axesEllipse.Latitude = lat2 * (180.0 / Math.PI);
            double cosAngle = Math.Cos(angle);
            double sinLat = Math.Sin(lat1) * cosAngle;
            // The longitude offset is asin(sin δ / √(1 − sin²φ1 cos²δ)), with sin²δ written as 1 −
            // cos²δ. At the equator the denominator is 1 and the offset equals δ, so one degree of
            // distance moves one degree west.
            double numerator = 1.0 - cosAngle * cosAngle;
            double denominator = 1.0 - sinLat * sinLat;
            double lon2;
            // When |sin φ1 cos δ| is close to 1, which happens near a pole with a small distance,
            // the denominator approaches zero and the start longitude is kept.
            if (denominator < Epsilon)
                lon2 = lon1;
            else
                lon2 = WrapLongitude(lon1 - Math.Asin(Math.Sqrt(numerator / denominator)));
            axesEllipse.Longitude = lon2 * (180.0 / Math.PI);
        }

        /// <summary>
        /// Ellipsoidal approximation of distance: the haversine central angle multiplied by the
        /// ellipsoid's radius of curvature at the mid-latitude, taken in the direction of travel.
        /// </summary>
        public static double GetDistanceEccentricity(double Lat1, double Lon1, double Lat2, double Lon2)
        {
            if (Lat1 == Lat2 && Lon1 == Lon2)
                return 0.0;
            double semiMajorAxis = 6378137.0;
            // Differences run from point 2 to point 1. Their sign only affects the azimuth, and
            // the azimuth is used only through sin² and cos².
            double dLon = (Lon1 - Lon2) * (Math.PI / 180.0);
            double dLat = (Lat1 - Lat2) * (Math.PI / 180.0);
            double midLat = (Lat1 + Lat2) / 2.0 * (Math.PI / 180.0);
            // factor = 1 − e²·sin²φm, shared by both radii of curvature.
            double factor = 1.0 - EccentricitySquared * Math.Pow(Math.Sin(midLat), 2.0);
            // Meridian radius of curvature M = a(1 − e²) / factor^1.5; the literal 0.99326… equals
            // 1 − EccentricitySquared.
            double meridianRadius = semiMajorAxis * 0.993260503257663 / Math.Pow(factor, 1.5);
            // Prime-vertical radius N = a / √(1 − e²·sin²φm), with the same factor written out
            // again.
            double normalRadius = semiMajorAxis / Math.Sqrt(1.0 - EccentricitySquared * (Math.Sin(midLat) * Math.Sin(midLat)));
            // Haversine term sin²(Δφ/2) + cos φ1 cos φ2 sin²(Δλ/2); the next step turns it into
            // the central angle c = 2·asin of its square root.
            double angle = Math.Sqrt(Math.Pow(Math.Sin(dLat / 2.0), 2.0) + Math.Cos(Lat2 * (Math.PI / 180.0)) * Math.Cos(Lat1 * (Math.PI / 180.0)) * Math.Pow(Math.Sin(dLon / 2.0), 2.0));
            angle = 2.0 * Math.Asin(angle);
            double sinAngle = Math.Sin(angle);
            // sin α = cos φ2 sin Δλ / sin c, the bearing's sine from the spherical sine rule.
            // Coincident points returned earlier, so sin c is nonzero here. A ratio at or beyond
            // ±1 is clamped to ±π/2 instead of being passed to asin.
            double azimuth = Math.Cos(Lat2 * (Math.PI / 180.0)) * Math.Sin(dLon) * 1.0 / sinAngle;
            if (azimuth >= 1.0 || azimuth <= -1.0)
                azimuth = Math.Sign(azimuth) * (Math.PI / 2.0);
            else
                azimuth = Math.Asin(azimuth);
            // Euler's formula R = M·N / (M sin²α + N cos²α): east–west travel (α = ±90°) gives N
            // and north–south travel gives M. Example: along a meridian Δλ = 0, so α = 0 and R =
            // M.
            double radius = meridianRadius * normalRadius / (meridianRadius * Math.Pow(Math.Sin(azimuth), 2.0) + normalRadius * Math.Pow(Math.Cos(azimuth), 2.0));
            return angle * radius;
        }

        /// <summary>
        /// Returns the squared distance from (xpoint, ypoint) to the segment: the distance to an
        /// endpoint when the foot of the perpendicular falls outside the segment, otherwise the
        /// distance to the line. AddToCorridor compares this value against squared tolerances.
        /// </summary>
        public static double DistanceFromPointToLineSegment(double x1, double y1, double x2, double y2, double xpoint, double ypoint)
        {
            double dx = xpoint - x2;
            double dy = ypoint - y2;
            // Rounded to 8 decimal places; a value that rounds to 0.0 means the point sits on that
            // endpoint and is returned at once.
            double distance = Math.Round(dx * dx + dy * dy, 8);
            double sx = x1 - x2;
            double sy = y1 - y2;
            double length = Math.Round(sx * sx + sy * sy, 8);
            if (distance == 0.0)
                return distance;
            // A zero-length segment is a single point, so the distance to it is the answer; this
            // also keeps the final division by length from seeing zero.
            if (length == 0.0)
                return distance;
            // A negative dot product of (p1 − p2) and (point − p2) puts the point beyond p2, so p2
            // is the nearest point.
            if (sx * dx + dy * sy < 0.0)
                return distance;
            dx = xpoint - x1;
            dy = ypoint - y1;
            distance = Math.Round(dx * dx + dy * dy, 8);
            if (distance == 0.0)
                return distance;
            sx = x2 - x1;
            sy = y2 - y1;
            // Same check from the other end: a negative dot product puts the point before p1, so
            // p1 is the nearest point.
            if (sx * dx + dy * sy < 0.0)
                return distance;
            // The foot of the perpendicular lies inside the segment. The cross product of (p2 −
            // p1) and (point − p1), squared and divided by the squared length, is the squared
            // perpendicular distance. Example: segment (0,0)–(10,0) and point (5,3) give a cross
            // product of 30, and 30² / 100 = 9 = 3².
            distance = ypoint * sx - xpoint * sy - y1 * x2 + x1 * y2;
            return distance * distance / length;
        }

        /// <summary>
        /// Same squared distance, plus flags naming the nearest feature. res2 true means the
        /// endpoint (x2, y2); res1 true means (x1, y1), and it is also used for a zero-length
        /// segment; both false means the foot of the perpendicular inside the segment.
        /// </summary>
        public static double DistanceFromPointToLineSegment(double x1, double y1, double x2, double y2, double xpoint, double ypoint, out bool res1, out bool res2)
        {
            double dx = xpoint - x2;
            double dy = ypoint - y2;
            double distance = Math.Round(dx * dx + dy * dy, 8);
            double sx = x1 - x2;
            double sy = y1 - y2;
            double length = Math.Round(sx * sx + sy * sy, 8);
            // Tested before the endpoint distance, unlike the other overload, so a zero-length
            // segment reports res1 even when the point coincides with it.
            if (length == 0.0)
            {
                res1 = true;
                res2 = false;
                return distance;
            }
            if (distance == 0.0 || sx * dx + dy * sy < 0.0)
            {
                res1 = false;
                res2 = true;
                return distance;
            }
            dx = xpoint - x1;
            dy = ypoint - y1;
            distance = Math.Round(dx * dx + dy * dy, 8);
            sx = x2 - x1;
            sy = y2 - y1;
            if (distance == 0.0 || sx * dx + dy * sy < 0.0)
            {
                res1 = true;
                res2 = false;
                return distance;
            }
            distance = ypoint * sx - xpoint * sy - y1 * x2 + x1 * y2;
            distance = distance * distance / length;
            res1 = false;
            res2 = false;
            return distance;
        }

        /// <summary>
        /// Cohen–Sutherland region code: 1 left of x_min, 2 right of x_max, 4 below y_min, 8 above
        /// y_max; 0 means inside or on the rectangle. Example: (−5, 20) against (0,0)–(10,10) gives
        /// 1 + 8 = 9.
        /// </summary>
        private static int OutCode(long x_min, long y_min, long x_max, long y_max, double x, double y)
        {
            return (x < x_min ? 1 : 0) + (x > x_max ? 2 : 0) + (y < y_min ? 4 : 0) + (y > y_max ? 8 : 0);
        }

        /// <summary>
        /// Clips segment A–B to the rectangle in place. It returns −1 as soon as both endpoints
        /// share an outside bit. Otherwise it returns 0 once both codes are zero, with A and B
        /// moved onto the rectangle's edges.
        /// </summary>
        public static int cohen_sutherland(long x_min, long y_min, long x_max, long y_max, ref double ax, ref double ay, ref double bx, ref double by)
        {
            int codeA = OutCode(x_min, y_min, x_max, y_max, ax, ay);
            int codeB = OutCode(x_min, y_min, x_max, y_max, bx, by);
            while (codeA != 0 || codeB != 0)
            {
                // A shared bit means both endpoints lie past the same edge, so no part of the
                // segment can be inside the rectangle.
                if ((codeA & codeB) != 0)
                    return -1;
                int code;
                double cx;
                double cy;
                // Works on whichever endpoint is still outside, preferring A.
                if (codeA != 0)
                {
                    code = codeA;
                    cx = ax;
                    cy = ay;
                }
                else
                {
                    code = codeB;
                    cx = bx;
                    cy = by;
                }
                // Slides the endpoint along the line to x = x_min. A vertical segment cannot reach
                // this branch: if one endpoint is left of x_min, the other has the same x, carries
                // the same bit, and was rejected above.
                if ((code & 1) != 0)
                {
                    cy += (ay - by) * (x_min - cx) / (ax - bx);
                    cx = x_min;
                }
                else if ((code & 2) != 0)
                {
                    cy += (ay - by) * (x_max - cx) / (ax - bx);
                    cx = x_max;
                }
                // The y test uses the code from before the x adjustment, so an endpoint outside on
                // both axes is moved twice in one pass. The recomputed code then decides whether
                // another pass is needed.
                if ((code & 4) != 0)
                {
                    cx += (ax - bx) * (y_min - cy) / (ay - by);
                    cy = y_min;
                }
                else if ((code & 8) != 0)
                {
                    cx += (ax - bx) * (y_max - cy) / (ay - by);
                    cy = y_max;
                }
                // Writes the moved point back to the endpoint it was taken from and recomputes
                // only that endpoint's code.
                if (code == codeA)
                {
                    ax = cx;
                    ay = cy;
                    codeA = OutCode(x_min, y_min, x_max, y_max, ax, ay);
                }
                else
                {
                    bx = cx;
                    by = cy;
                    codeB = OutCode(x_min, y_min, x_max, y_max, bx, by);
                }
            }
            return 0;
        }

        /// <summary>
        /// Clips a copy of the segment with cohen_sutherland and returns the two endpoints as
        /// PointF. The clip's return value is not read, so for a segment lying wholly outside, the
        /// points are whatever the clip held when it stopped.
        /// </summary>
        public static PointF[] TrimmingSegmentBoundaries(long x_min, long y_min, long x_max, long y_max, double ax, double ay, double bx, double by)
        {
            cohen_sutherland(x_min, y_min, x_max, y_max, ref ax, ref ay, ref bx, ref by);
            PointF[] points = new PointF[2];
            // Coordinates are narrowed from double to float.
            points[0].X = (float)ax;
            points[0].Y = (float)ay;
            points[1].X = (float)bx;
            points[1].Y = (float)by;
            return points;
        }

        /// <summary>
        /// Approximate area in square metres. Each vertex is placed on a local plane in metres
        /// relative to the first vertex, then the shoelace formula is applied to the closed ring.
        /// At least two vertices are needed: one vertex reads past the end of the array, and an
        /// empty list fails on listPoint[0].
        /// </summary>
        public static double GetAreaPolygone(List<KML.KMLSinglePoint> listPoint)
        {
            GeoClasses.PointDouble[] points = new GeoClasses.PointDouble[listPoint.Count];
            // The first vertex is the origin of the local plane.
            points[0] = new GeoClasses.PointDouble() { Latitude = 0.0, Longitude = 0.0 };
            KML.KMLSinglePoint first = listPoint[0];
            double lat0 = first.Lat;
            double lng0 = first.Lng;
            for (int i = 1; i < listPoint.Count; i++)
            {
                KML.KMLSinglePoint point = listPoint[i];
                double lat = point.Lat;
                double lng = point.Lng;
                // The north–south offset is measured along the vertex's own meridian and the
                // east–west offset along its own parallel, both with GetDistance, which returns an
                // unsigned length.
                double y = lat != lat0 ? GetDistance(lat, lng, lat0, lng) : 0.0;
                double x = lng != lng0 ? GetDistance(lat, lng, lat, lng0) : 0.0;
                // Signs come from comparing coordinates: south of the origin gives a negative y
                // and west of it a negative x.
                if (lat < lat0)
                    y = -y;
                if (lng < lng0)
                    x = -x;
                // Latitude holds the y offset and Longitude the x offset, both in metres, not
                // degrees.
                points[i] = new GeoClasses.PointDouble() { Latitude = y, Longitude = x };
            }
            double area = 0.0;
            int count = points.Length;
            // Shoelace form Σ xᵢ(yᵢ₋₁ − yᵢ₊₁), with the first and last terms wrapping around the
            // ring. Example: local points (0,0), (100,0), (0,100) give 0 + 100·(0 − 100) + 0 =
            // −10000, and |−10000 / 2| = 5000 m².
            for (int i = 0; i < count; i++)
            {
                if (i == 0)
                    area += points[i].Longitude * (points[count - 1].Latitude - points[i + 1].Latitude);
                else if (i == count - 1)
                    area += points[i].Longitude * (points[i - 1].Latitude - points[0].Latitude);
                else
                    area += points[i].Longitude * (points[i - 1].Latitude - points[i + 1].Latitude);
            }
            // The absolute value makes the result the same for either vertex order.
            return Math.Abs(area / 2.0);
        }

        /// <summary>
        /// Spherical Mercator into integer units: x = lng × ProjectionScaleX and y = ln(tan(lat/2 +
        /// 45°)) × ProjectionScaleY, both truncated toward zero by the cast. y grows northward, and
        /// the equator and the prime meridian map to 0.
        /// </summary>
        private static void GeoToPixel(double lat, double lng, ref int x, ref int y)
        {
            double value = Math.Tan(lat * HalfDegreeInRadians + Math.PI / 4.0);
            // tan reaches 0 only at latitude −90°, where the logarithm would be −∞; that case maps
            // to y = 0 instead.
            double log = value != 0.0 ? Math.Log(value) : 0.0;
            x = (int)(lng * ProjectionScaleX);
            y = (int)(log * ProjectionScaleY);
        }

        /// <summary>
        /// Inverse of GeoToPixel on doubles: lat = 2·(atan(e^(y/ProjectionScaleY)) − 45°). Example:
        /// y = 0 gives atan(1) = π/4 and so latitude 0. Results are only as exact as the integer
        /// truncation in GeoToPixel allowed.
        /// </summary>
        private static void PixelToGeo(double x, double y, ref double lat, ref double lng)
        {
            lng = x / ProjectionScaleX;
            lat = (Math.Atan(Math.Exp(y / ProjectionScaleY)) - Math.PI / 4.0) * DoubleDegreesPerRadian;
        }

        /// <summary>
        /// Removes consecutive points with identical coordinates while keeping at least two points.
        /// Null, or a list of two or fewer points, is returned as the same reference.
        /// </summary>
        public static List<KML.KMLSinglePoint> ApproximationLineOnlyDuplicate(List<KML.KMLSinglePoint> listPoint)
        {
            if (listPoint == null || listPoint.Count <= 2)
                return listPoint;
            List<KML.KMLSinglePoint> list = new List<KML.KMLSinglePoint>(listPoint.Count);
            KML.KMLSinglePoint previous = listPoint[0];
            list.Add(previous);
            for (int i = 1; i < listPoint.Count; i++)
            {
                KML.KMLSinglePoint current = listPoint[i];
                // The third condition keeps a line made only of repeats from shrinking to one
                // point: at the last index, with only the first point stored, the last point is
                // appended anyway. Example: [A, A, A] becomes [A, A], and [A, A, B, B] becomes [A,
                // B].
                if (previous.Lat != current.Lat || previous.Lng != current.Lng || (list.Count == 1 && i == listPoint.Count - 1))
                {
                    previous = current;
                    list.Add(previous);
                }
            }
            return list;
        }

        /// <summary>
        /// Simplifies a polyline with a corridor test in Mercator units. Points join the current
        /// run while every intermediate point stays within the tolerance of the chord from the
        /// run's first point to the newest point; when that fails, the run's anchor is emitted and
        /// a new run starts. quality scales the coordinates before the test.
        /// </summary>
        public static List<KML.KMLSinglePoint> ApproximationLine(List<KML.KMLSinglePoint> listPoint, double quality)
        {
            if (listPoint == null || listPoint.Count <= 2)
                return listPoint;
            // Squared tolerance for DistanceFromPointToLineSegment: 900 (30 units) when quality is
            // exactly 1.0, otherwise 2500 (50 units).
            double tolerance = quality == 1.0 ? 900 : 2500;
            double minLng = double.MaxValue;
            double minLat = double.MaxValue;
            for (int i = 0; i < listPoint.Count; i++)
            {
                KML.KMLSinglePoint point = listPoint[i];
                if (minLng > point.Lng)
                    minLng = point.Lng;
                if (minLat > point.Lat)
                    minLat = point.Lat;
            }
            int originX = 0;
            int originY = 0;
            // The south-west corner of the bounding box becomes the origin, so shifted coordinates
            // are non-negative before quality scales them.
            GeoToPixel(minLat, minLng, ref originX, ref originY);
            int x = 0;
            int y = 0;
            // Holds up to 1000 corridor points, with [i, 0] = x and [i, 1] = y. AddToCorridor
            // refuses more once the array is full, which forces a break.
            int[,] corridor = new int[1000, 2];
            List<KML.KMLSinglePoint> list = new List<KML.KMLSinglePoint>(listPoint.Count);
            KML.KMLSinglePoint current = listPoint[0];
            GeoToPixel(current.Lat, current.Lng, ref x, ref y);
            x = (int)((x - originX) * quality);
            y = (int)((y - originY) * quality);
            int count = 1;
            corridor[0, 0] = x;
            corridor[0, 1] = y;
            KML.KMLSinglePoint anchor = current;
            // previous is the last accepted point and becomes the new anchor when the corridor
            // breaks. It starts null and is set to the first point examined.
            KML.KMLSinglePoint previous = null;
            for (int i = 1; i < listPoint.Count; i++)
            {
                current = listPoint[i];
                if ((object)previous == null)
                    previous = current;
                GeoToPixel(current.Lat, current.Lng, ref x, ref y);
                x = (int)((x - originX) * quality);
                y = (int)((y - originY) * quality);
                // On failure the last accepted point becomes the anchor, and the corridor restarts
                // from its coordinates plus the rejected point, so consecutive runs share an
                // endpoint.
                if (!AddToCorridor(ref count, x, y, tolerance, corridor))
                {
                    list.Add(anchor);
                    anchor = previous;
                    previous = current;
                    corridor[0, 0] = corridor[count - 1, 0];
                    corridor[0, 1] = corridor[count - 1, 1];
                    corridor[1, 0] = x;
                    corridor[1, 1] = y;
                    count = 2;
                    // In both branches the last input point closes the output: the pending anchor
                    // and the final point are appended.
                    if (i == listPoint.Count - 1)
                    {
                        list.Add(anchor);
                        list.Add(current);
                    }
                }
                else
                {
                    if (i == listPoint.Count - 1)
                    {
                        list.Add(anchor);
                        list.Add(current);
                    }
                    previous = current;
                }
            }
            return list;
        }

        /// <summary>
        /// Builds a buffer of meters around a polyline by rasterising it. The points are drawn as a
        /// thick, round-capped black stroke on a white bitmap. The stroke's outer outline, and with
        /// IsInternal the outlines of enclosed white holes, are then traced and converted back to
        /// latitude and longitude. Errors are reported in the returned PointsPolygone rather than
        /// thrown.
        /// </summary>
        public static PointsPolygone ConstructionPolygon(KML.KMLSinglePoint[] listPoint, double meters, double quality, bool IsInternal, AGInterfaces.ReportProgress progress, AGInterfaces.CancellationPending cancellationPending)
        {
            ProgressState state = new ProgressState();
            state.Callback = progress;
            List<KML.KMLSinglePoint> externalPoints = null;
            List<List<KML.KMLSinglePoint>> internalPoints = null;
            eErrorConstructionPolygon error = eErrorConstructionPolygon.NoError;
            string errorText = string.Empty;
            // Fewer than two points cannot form a line, so no drawing is attempted.
            if (listPoint == null || listPoint.Length <= 1)
            {
                error = eErrorConstructionPolygon.ErrorPointsLine;
            }
            else
            {
                // Squared corridor tolerance in bitmap pixels (2 px), used when simplifying the
                // traced outlines.
                int tolerance = 4;
                double minLng = double.MaxValue;
                double maxLng = double.MinValue;
                double minLat = double.MaxValue;
                double maxLat = double.MinValue;
                for (int i = 0; i < listPoint.Length; i++)
                {
                    KML.KMLSinglePoint point = listPoint[i];
                    if (minLng > point.Lng)
                        minLng = point.Lng;
                    if (maxLng < point.Lng)
                        maxLng = point.Lng;
                    if (minLat > point.Lat)
                        minLat = point.Lat;
                    if (maxLat < point.Lat)
                        maxLat = point.Lat;
                }
                double centerLat = (minLat + maxLat) / 2.0;
                double centerLng = (minLng + maxLng) / 2.0;
                // Degrees of longitude are shortened by cos(latitude) at the box centre, so x and
                // y pixels cover about the same ground distance.
                double cosLat = Math.Cos(centerLat * Math.PI / 180.0);
                // Pixels per degree that make the box span 30000 px on each axis. The smaller
                // scale wins, so the longer side fits 30000 × quality px. An axis with zero extent
                // gives an infinite scale and loses the comparison to the other axis.
                double scaleX = 30000.0 / cosLat / (maxLng - minLng);
                double scaleY = 30000.0 / (maxLat - minLat);
                double scale = (scaleX < scaleY ? scaleX : scaleY) * quality;
                GeoClasses.PointDouble offsetPoint = new GeoClasses.PointDouble();
                // The buffer distance becomes degrees of latitude by moving meters north from the
                // centre; doubling it gives the stroke width, because the buffer extends to both
                // sides. Example: 100 m ≈ 0.000899° of latitude, and with a scale of 10 000 px per
                // degree, (int)(0.000899 × 10 000 × 2) = 17 px.
                GetNewGeoPoint(centerLat, centerLng, meters, 0.0, offsetPoint);
                int penWidth = (int)((offsetPoint.Latitude - centerLat) * scale * 2.0);
                // A width of 2 px or less is rejected with ErrorWidthPen, and no bitmap is
                // created.
                if (penWidth <= 2)
                {
                    error = eErrorConstructionPolygon.ErrorWidthPen;
                }
                else
                {
                    // The border adds penWidth + 8 px to the box, with half on each side. This
                    // leaves room for the round caps (radius penWidth/2) plus a white margin, so
                    // the tracers' one-pixel neighbour reads stay inside the bitmap.
                    int border = penWidth + 8;
                    int width = (int)((maxLng - minLng) * scale * cosLat + border);
                    int height = (int)((maxLat - minLat) * scale + border);
                    Bitmap bitmap = null;
                    Graphics graphics = null;
                    Pen pen = null;
                    try
                    {
                        bitmap = new Bitmap(width, height, PixelFormat.Format16bppRgb555);
                        graphics = Graphics.FromImage(bitmap);
                        graphics.Clear(Color.White);
                        int margin = border >> 1;
                        // Drawing transform: x = (lng − minLng)·scale·cosLat + margin and y =
                        // (maxLat − lat)·scale + margin, so north is up in the image. AddPoint
                        // applies the inverse.
                        int x1 = (int)((listPoint[0].Lng - minLng) * scale * cosLat + margin);
                        int y1 = (int)((maxLat - listPoint[0].Lat) * scale + margin);
                        pen = new Pen(Color.Black, penWidth);
                        pen.StartCap = pen.EndCap = LineCap.Round;
                        state.Percent = 0;
                        state.LastPercent = -1;
                        // Weight splits the overall 0–100 % among stages: with 2 stages (drawing
                        // and outer trace) each gets 50 %, and with 3 (adding the hole trace) each
                        // gets about 33 %.
                        state.Weight = IsInternal ? 3 : 2;
                        for (int i = 1; i < listPoint.Length; i++)
                        {
                            KML.KMLSinglePoint point = listPoint[i];
                            int x2 = (int)((point.Lng - minLng) * scale * cosLat + margin);
                            int y2 = (int)((maxLat - point.Lat) * scale + margin);
                            graphics.DrawLine(pen, x1, y1, x2, y2);
                            x1 = x2;
                            y1 = y2;
                            // Drawing-stage progress is i·100 / (Length·Weight). Example: i = 50
                            // of 100 points with Weight 2 gives 5000 / 200 = 25 %. The callback
                            // fires only when the integer percent changes.
                            state.Percent = (int)(i * 100 / (listPoint.Length * state.Weight));
                            if (state.LastPercent != state.Percent)
                            {
                                state.LastPercent = state.Percent;
                                if (state.Callback != null)
                                    state.Callback(state.LastPercent, null);
                            }
                        }
                        AGInterfaces.ReportProgress outerProgress = null;
                        // The tracers report their own 0–100 %. ProgressReporter rescales it to
                        // percent / Weight + Offset, which places each trace after the stages
                        // before it.
                        if (state.Callback != null)
                            outerProgress = new AGInterfaces.ReportProgress(new ProgressReporter() { State = state, Offset = IsInternal ? 33.333332f : 50f }.ReportPercent);
                        // Captures the drawing transform so AddPoint can turn traced pixels back
                        // into coordinates.
                        ProjectionSettings settings = new ProjectionSettings(cosLat, scale, margin, maxLat, minLng);
                        // A column list exists only when holes are wanted. Its presence also makes
                        // TraceOuterContour paint the outline red and record each column's row
                        // span for TraceInnerContours.
                        List<ColumnRun> columns = IsInternal ? new List<ColumnRun>() : null;
                        externalPoints = TraceOuterContour(bitmap, settings, tolerance, columns, outerProgress, cancellationPending);
                        // Holes are searched only after an outer outline was found; a null outer
                        // result (nothing traced, or cancelled) skips this step.
                        if (externalPoints != null && IsInternal)
                        {
                            AGInterfaces.ReportProgress innerProgress = null;
                            if (state.Callback != null)
                                innerProgress = new AGInterfaces.ReportProgress(new ProgressReporter() { State = state, Offset = 66.666664f }.ReportPercent);
                            internalPoints = TraceInnerContours(bitmap, settings, tolerance, columns, innerProgress, cancellationPending);
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception, such as a Bitmap constructor rejecting a very large size,
                        // becomes ErrorException with its message, and partial results are
                        // discarded.
                        errorText = ex.Message;
                        error = eErrorConstructionPolygon.ErrorException;
                        externalPoints = null;
                        internalPoints = null;
                    }
                    finally
                    {
                        // The GDI+ objects are released on every path out of the try block,
                        // including cancellation returns and exceptions.
                        if (graphics != null)
                            graphics.Dispose();
                        if (pen != null)
                            pen.Dispose();
                        if (bitmap != null)
                            bitmap.Dispose();
                    }
                }
            }
            return new PointsPolygone() { externalPoints = externalPoints, internalPoints = internalPoints, messageError = error, strError = errorText };
        }

        /// <summary>
        /// Finds the first black pixel, scanning columns left to right and rows top to bottom; that
        /// pixel is on the outer boundary, since no black pixel lies in any column to its left or
        /// above it in its own column. It then walks the 8-connected boundary with NextOuterStep
        /// until it returns to that pixel, simplifying the path with the corridor test. It returns
        /// null when cancelled, when no black pixel exists, or when two or fewer points remain.
        /// </summary>
        private static List<KML.KMLSinglePoint> TraceOuterContour(Bitmap bitmap, ProjectionSettings settings, double tolerance, List<ColumnRun> columns, AGInterfaces.ReportProgress progress, AGInterfaces.CancellationPending cancellationPending)
        {
            int x = 0;
            int y = 0;
            bool found = false;
            int black = Color.Black.ToArgb();
            int red = Color.Red.ToArgb();
            for (; x < bitmap.Width; x++)
            {
                // Cancellation is polled every 20 columns, rows or steps rather than on each one.
                if (x % 20 == 0 && cancellationPending != null && cancellationPending())
                    return null;
                for (y = 0; y < bitmap.Height; y++)
                {
                    if (y % 20 == 0 && cancellationPending != null && cancellationPending())
                        return null;
                    if (bitmap.GetPixel(x, y).ToArgb() == black)
                    {
                        found = true;
                        break;
                    }
                }
                if (found)
                    break;
            }
            // Progress counts columns twice: once while the walk extends rightward up to
            // middleColumn, and once while it comes back leftward past it. The total is twice the
            // number of columns from the start column to the right edge.
            int progressTotal = (bitmap.Width - x) << 1;
            int middleColumn = bitmap.Width - x - 2;
            int leftmostColumn = middleColumn;
            int progressDone = 0;
            int percent = 0;
            int[,] corridor = new int[1000, 2];
            List<KML.KMLSinglePoint> list = new List<KML.KMLSinglePoint>();
            int direction = 0;
            int startX = x;
            int startY = y;
            if (columns != null)
                columns.Add(new ColumnRun(x, y));
            int firstColumn = x;
            int rightmostColumn = x;
            int corridorCount = 1;
            corridor[0, 0] = x;
            corridor[0, 1] = y;
            int steps = 0;
            if (found)
            {
                do
                {
                    if (steps % 20 == 0 && cancellationPending != null && cancellationPending())
                        return null;
                    steps++;
                    // In hole mode the outline is painted red. Red still counts as stroke in the
                    // neighbour test, and TraceInnerContours uses it to recognise traced
                    // boundaries.
                    if (columns != null)
                        bitmap.SetPixel(x, y, Color.Red);
                    // Neighbour mask, clockwise from the top-left with y growing downward: 1 NW, 2
                    // N, 4 NE, 8 E, 16 SE, 32 S, 64 SW, 128 W. A bit is set when that neighbour is
                    // black or red.
                    int mask = 0;
                    int color = bitmap.GetPixel(x - 1, y - 1).ToArgb();
                    if (color == black || color == red)
                        mask |= 1;
                    color = bitmap.GetPixel(x, y - 1).ToArgb();
                    if (color == black || color == red)
                        mask |= 2;
                    color = bitmap.GetPixel(x + 1, y - 1).ToArgb();
                    if (color == black || color == red)
                        mask |= 4;
                    color = bitmap.GetPixel(x + 1, y).ToArgb();
                    if (color == black || color == red)
                        mask |= 8;
                    color = bitmap.GetPixel(x + 1, y + 1).ToArgb();
                    if (color == black || color == red)
                        mask |= 16;
                    color = bitmap.GetPixel(x, y + 1).ToArgb();
                    if (color == black || color == red)
                        mask |= 32;
                    color = bitmap.GetPixel(x - 1, y + 1).ToArgb();
                    if (color == black || color == red)
                        mask |= 64;
                    color = bitmap.GetPixel(x - 1, y).ToArgb();
                    if (color == black || color == red)
                        mask |= 128;
                    int step;
                    NextOuterStep(ref direction, out step, ref mask, ref x, ref y);
                    if (columns != null)
                    {
                        // Each step moves at most one column, so a new rightmost column is always
                        // exactly one past the previous one, and columns[x − firstColumn]
                        // addresses column x. The walk never goes left of firstColumn, because the
                        // start column is the leftmost one holding any black pixel.
                        if (rightmostColumn < x)
                        {
                            rightmostColumn = x;
                            if (rightmostColumn < middleColumn)
                                progressDone++;
                            columns.Add(new ColumnRun(x, y));
                        }
                        else
                        {
                            if (rightmostColumn > middleColumn && leftmostColumn > x)
                            {
                                leftmostColumn = x;
                                progressDone++;
                            }
                            // Widens this column's recorded vertical span to include the current
                            // row.
                            ColumnRun column = columns[x - firstColumn];
                            if (column.EndRow < y)
                                column.EndRow = y;
                            if (column.StartRow > y)
                                column.StartRow = y;
                        }
                    }
                    else if (rightmostColumn < x)
                    {
                        rightmostColumn = x;
                        if (rightmostColumn < middleColumn)
                            progressDone++;
                    }
                    else if (rightmostColumn > middleColumn && leftmostColumn > x)
                    {
                        leftmostColumn = x;
                        progressDone++;
                    }
                    // When the newest point breaks the corridor, the corridor's first point is
                    // emitted, and a new corridor starts from the last accepted point and the
                    // newest one.
                    if (!AddToCorridor(ref corridorCount, x, y, tolerance, corridor))
                    {
                        AddPoint(list, corridor[0, 0], corridor[0, 1], settings);
                        corridor[0, 0] = corridor[corridorCount - 1, 0];
                        corridor[0, 1] = corridor[corridorCount - 1, 1];
                        corridor[1, 0] = x;
                        corridor[1, 1] = y;
                        corridorCount = 2;
                        // Back at the start pixel the walk ends, so the pending corridor start is
                        // emitted as well, closing the outline.
                        if (x == startX && y == startY)
                            AddPoint(list, corridor[0, 0], corridor[0, 1], settings);
                    }
                    else if (x == startX && y == startY)
                        AddPoint(list, corridor[0, 0], corridor[0, 1], settings);
                    // Integer percent of this stage; it is capped at 100 when reported.
                    int current = progressDone * 100 / progressTotal;
                    if (percent != current)
                    {
                        percent = current;
                        if (progress != null)
                            progress(percent > 100 ? 100 : percent, null);
                    }
                }
                while (x != startX || y != startY);
                if (columns != null)
                    bitmap.SetPixel(x, y, Color.Red);
            }
            // Two or fewer vertices cannot describe a polygon, so null is returned.
            if (list.Count <= 2)
                return null;
            return list;
        }

        /// <summary>
        /// Finds holes inside the stroke using the spans the outer trace recorded. In each column
        /// it looks for a step from a red outline pixel into black, then moves down through black
        /// until it meets white under black, which is the top edge of an enclosed white region. It
        /// walks that region's boundary with NextInnerStep and paints it red, so later columns stop
        /// at it instead of tracing it again.
        /// </summary>
        private static List<List<KML.KMLSinglePoint>> TraceInnerContours(Bitmap bitmap, ProjectionSettings settings, double tolerance, List<ColumnRun> columns, AGInterfaces.ReportProgress progress, AGInterfaces.CancellationPending cancellationPending)
        {
            List<List<KML.KMLSinglePoint>> list = new List<List<KML.KMLSinglePoint>>();
            int percent = 0;
            int black = Color.Black.ToArgb();
            int red = Color.Red.ToArgb();
            int white = Color.White.ToArgb();
            int[,] corridor = new int[1000, 2];
            for (int index = 0; index < columns.Count; index++)
            {
                if (index % 20 == 0 && cancellationPending != null && cancellationPending())
                    return null;
                int x = columns[index].Column;
                // EndRow is inclusive, so the scan's exclusive limit is EndRow + 1.
                int lastRow = columns[index].EndRow + 1;
                for (int y = columns[index].StartRow; y < lastRow; y++)
                {
                    if (y % 20 == 0 && cancellationPending != null && cancellationPending())
                        return null;
                    // Entry point: a red outline pixel with black directly below it.
                    if (bitmap.GetPixel(x, y).ToArgb() != red)
                        continue;
                    if (bitmap.GetPixel(x, y + 1).ToArgb() != black)
                        continue;
                    y++;
                    for (; y < lastRow; y++)
                    {
                        if (y % 20 == 0 && cancellationPending != null && cancellationPending())
                            return null;
                        // Reaching red again means another traced outline, so this part of the
                        // column scan ends.
                        if (bitmap.GetPixel(x, y).ToArgb() == red)
                            break;
                        // White below black marks the top of a hole.
                        if (bitmap.GetPixel(x, y).ToArgb() != white)
                            continue;
                        if (bitmap.GetPixel(x, y - 1).ToArgb() != black)
                            continue;
                        // Steps back up to the black pixel above the white one; it becomes the
                        // start of the boundary walk.
                        y--;
                        int startX = x;
                        int startY = y;
                        int corridorCount = 1;
                        corridor[0, 0] = x;
                        corridor[0, 1] = y;
                        int steps = 0;
                        int direction = 0;
                        List<KML.KMLSinglePoint> contour = new List<KML.KMLSinglePoint>();
                        do
                        {
                            if (steps % 20 == 0 && cancellationPending != null && cancellationPending())
                                return null;
                            steps++;
                            // Painting the walk red makes later scans stop at this boundary.
                            bitmap.SetPixel(x, y, Color.Red);
                            int mask = 0;
                            int color = bitmap.GetPixel(x - 1, y - 1).ToArgb();
                            if (color == black || color == red)
                                mask |= 1;
                            color = bitmap.GetPixel(x, y - 1).ToArgb();
                            if (color == black || color == red)
                                mask |= 2;
                            color = bitmap.GetPixel(x + 1, y - 1).ToArgb();
                            if (color == black || color == red)
                                mask |= 4;
                            color = bitmap.GetPixel(x + 1, y).ToArgb();
                            if (color == black || color == red)
                                mask |= 8;
                            color = bitmap.GetPixel(x + 1, y + 1).ToArgb();
                            if (color == black || color == red)
                                mask |= 16;
                            color = bitmap.GetPixel(x, y + 1).ToArgb();
                            if (color == black || color == red)
                                mask |= 32;
                            color = bitmap.GetPixel(x - 1, y + 1).ToArgb();
                            if (color == black || color == red)
                                mask |= 64;
                            color = bitmap.GetPixel(x - 1, y).ToArgb();
                            if (color == black || color == red)
                                mask |= 128;
                            int step;
                            NextInnerStep(ref direction, out step, ref mask, ref x, ref y);
                            if (!AddToCorridor(ref corridorCount, x, y, tolerance, corridor))
                            {
                                AddPoint(contour, corridor[0, 0], corridor[0, 1], settings);
                                corridor[0, 0] = corridor[corridorCount - 1, 0];
                                corridor[0, 1] = corridor[corridorCount - 1, 1];
                                corridor[1, 0] = x;
                                corridor[1, 1] = y;
                                corridorCount = 2;
                                if (x == startX && y == startY)
                                    AddPoint(contour, corridor[0, 0], corridor[0, 1], settings);
                            }
                            else if (x == startX && y == startY)
                                AddPoint(contour, corridor[0, 0], corridor[0, 1], settings);
                        }
                        while (x != startX || y != startY);
                        bitmap.SetPixel(x, y, Color.Red);
                        // Boundaries simplified to two or fewer points are dropped.
                        if (contour.Count > 2)
                            list.Add(contour);
                    }
                }
                // Progress is the share of recorded columns processed so far.
                int current = index * 100 / columns.Count;
                if (percent != current)
                {
                    percent = current;
                    if (progress != null)
                        progress(percent, null);
                }
            }
            // When no hole is found the result is null rather than an empty list.
            if (list.Count <= 0)
                return null;
            return list;
        }

        /// <summary>
        /// Inverse of the drawing transform in ConstructionPolygon: lng = (x − margin) / cosLat /
        /// scale + minLng and lat = maxLat − (y − margin) / scale, with OriginX holding the margin
        /// for both axes. Example: pixel (margin, margin) maps to (maxLat, minLng).
        /// </summary>
        private static void AddPoint(List<KML.KMLSinglePoint> list, int x, int y, ProjectionSettings settings)
        {
            double lng = (x - settings.OriginX) / settings.ScaleFactor / settings.Scale + settings.Offset;
            double lat = settings.OriginY - (y - settings.OriginX) / settings.Scale;
            list.Add(new KML.KMLSinglePoint(lat, lng, 0.0));
        }

        /// <summary>
        /// Chooses the next boundary pixel from the neighbour mask and moves x and y by one pixel.
        /// direction holds the bit of the neighbour that points back to the previous pixel, or 0
        /// before the first step. The scan starts two positions clockwise from that bit and takes
        /// the first set bit. step is the chosen bit, or 256 when none qualifies, in which case x
        /// and y stay where they are.
        /// </summary>
        private static void NextOuterStep(ref int direction, out int step, ref int mask, ref int x, ref int y)
        {
            if (direction == 0)
            {
                // First step: the lowest set bit, scanning clockwise from NW.
                step = 1;
                while (step < 256)
                {
                    if ((step & mask) != 0)
                        break;
                    step = step << 1;
                }
            }
            else
            {
                // Two positions clockwise from the back direction. Shifting 64 or 128 would go
                // past 128, so those two wrap explicitly to 1 and 2.
                step = direction << 2;
                if (direction == 128)
                    step = 2;
                if (direction == 64)
                    step = 1;
                // The scan runs only when the back neighbour is set. It wraps from 128 to 1 and
                // stops on reaching the back neighbour itself, which gives step 256; an unset back
                // neighbour gives 256 as well.
                if ((direction & mask) != 0)
                {
                    while (step != direction)
                    {
                        if ((step & mask) != 0)
                            break;
                        step = step << 1;
                        if (step > 128)
                            step = 1;
                    }
                    if (step == direction)
                        step = 256;
                }
                else
                    step = 256;
            }
            // Rotating the chosen bit by four positions gives the opposite neighbour, which
            // becomes the back direction. Example: moving east (8) stores 128 (W); the next scan
            // then starts at 2 (N) and checks N, NE, E, SE, S and SW before reaching W.
            if (step > 8)
                direction = step >> 4 & 255;
            else
                direction = step << 4 & 255;
            // Bit to offset, with y down: 1 (−1,−1), 2 (0,−1), 4 (+1,−1), 8 (+1,0), 16 (+1,+1), 32
            // (0,+1), 64 (−1,+1), 128 (−1,0). Step 256 matches no case, so the position stays
            // unchanged.
            switch (step)
            {
                case 1:
                    x = x - 1;
                    y = y - 1;
                    break;
                case 2:
                    y = y - 1;
                    break;
                case 4:
                    x = x + 1;
                    y = y - 1;
                    break;
                case 8:
                    x = x + 1;
                    break;
                case 16:
                    x = x + 1;
                    y = y + 1;
                    break;
                case 32:
                    y = y + 1;
                    break;
                case 64:
                    x = x - 1;
                    y = y + 1;
                    break;
                case 128:
                    x = x - 1;
                    break;
            }
        }

        /// <summary>
        /// Same stepping rule as NextOuterStep except for the first step. The scan starts at 32 (S)
        /// and goes clockwise through SW, W, NW, N, NE, E and SE, giving 256 after eight misses. A
        /// hole trace starts at a black pixel with white directly below it, so S is never the first
        /// choice.
        /// </summary>
        private static void NextInnerStep(ref int direction, out int step, ref int mask, ref int x, ref int y)
        {
            if (direction == 0)
            {
                step = 32;
                int tries = 0;
                while (tries < 8)
                {
                    if ((step & mask) != 0)
                        break;
                    step = step << 1;
                    if (step > 128)
                        step = 1;
                    tries++;
                }
                if (tries == 8)
                    step = 256;
            }
            else
            {
                step = direction << 2;
                if (direction == 128)
                    step = 2;
                if (direction == 64)
                    step = 1;
                if ((direction & mask) != 0)
                {
                    while (step != direction)
                    {
                        if ((step & mask) != 0)
                            break;
                        step = step << 1;
                        if (step > 128)
                            step = 1;
                    }
                    if (step == direction)
                        step = 256;
                }
                else
                    step = 256;
            }
            if (step > 8)
                direction = step >> 4 & 255;
            else
                direction = step << 4 & 255;
            switch (step)
            {
                case 1:
                    x = x - 1;
                    y = y - 1;
                    break;
                case 2:
                    y = y - 1;
                    break;
                case 4:
                    x = x + 1;
                    y = y - 1;
                    break;
                case 8:
                    x = x + 1;
                    break;
                case 16:
                    x = x + 1;
                    y = y + 1;
                    break;
                case 32:
                    y = y + 1;
                    break;
                case 64:
                    x = x - 1;
                    y = y + 1;
                    break;
                case 128:
                    x = x - 1;
                    break;
            }
        }

        /// <summary>
        /// Tries to extend a corridor stored in points[0..count−1]. The first two points are always
        /// accepted. After that, a new point is accepted only if the array has room (1000 entries)
        /// and every stored point after the first lies within squared distance tolerance of the
        /// segment from points[0] to the new point. On success the point is appended and count
        /// grows by one.
        /// </summary>
        private static bool AddToCorridor(ref int count, int x, int y, double tolerance, int[,] points)
        {
            bool result = true;
            int firstX = points[0, 0];
            int firstY = points[0, 1];
            if (count < 2)
            {
                points[count, 0] = x;
                points[count, 1] = y;
                count = count + 1;
                return result;
            }
            // A full array counts as a break, so the caller emits a vertex and restarts; one run
            // therefore holds at most 1000 points.
            if (count == 1000)
                return false;
            for (int i = 1; i < count; i++)
            {
                // Example with tolerance 4: a corridor (0,0), (1,0), (2,1) and candidate (4,0).
                // The stored points lie 0 and 1 squared unit from (0,0)–(4,0), so the candidate is
                // accepted; a stored point at (2,3) would lie 9 away and cause a rejection.
                if (DistanceFromPointToLineSegment(firstX, firstY, x, y, points[i, 0], points[i, 1]) > tolerance)
                {
                    result = false;
                    break;
                }
            }
            if (!result)
                return false;
            points[count, 0] = x;
            points[count, 1] = y;
            count = count + 1;
            return true;
        }

        /// <summary>
        /// Approximates a circle of radius metres around (Lat, Lng) with N vertices from
        /// GetNewGeoPoint, at azimuths 0, 360/N, 2·360/N and so on, clockwise from north. N of 2 or
        /// less returns null. Example: N = 4 gives the north, east, south and west points.
        /// </summary>
        public static List<KML.KMLSinglePoint> ConvertPointToPolygone(double Lat, double Lng, double radius, int N)
        {
            if (N <= 2)
                return null;
            double step = 360.0 / N;
            double azimuth = 0.0;
            List<KML.KMLSinglePoint> list = new List<KML.KMLSinglePoint>(N);
            // One PointDouble is reused as the output buffer; each result is copied into a new
            // KMLSinglePoint before the next call overwrites it.
            GeoClasses.PointDouble point = new GeoClasses.PointDouble();
            for (int i = 0; i < N; i++)
            {
                GetNewGeoPoint(Lat, Lng, radius, azimuth, point);
                list.Add(new KML.KMLSinglePoint(point.Latitude, point.Longitude, 0.0));
                azimuth += step;
            }
            return list;
        }

        /// <summary>
        /// True only for a proper crossing, where each segment's endpoints lie strictly on opposite
        /// sides of the other segment's line. Shared or touching endpoints, parallel segments and
        /// collinear overlaps all give false, because a cross product is zero or both have the same
        /// sign.
        /// </summary>
        private static bool SegmentsIntersect(Double x1, Double y1, Double x2, Double y2, Double x3, Double y3, Double x4, Double y4)
        {
            Double d1 = (x4 - x3) * (y1 - y3) - (y4 - y3) * (x1 - x3);
            Double d2 = (x4 - x3) * (y2 - y3) - (y4 - y3) * (x2 - x3);
            Double d3 = (x2 - x1) * (y3 - y1) - (y2 - y1) * (x3 - x1);
            Double d4 = (x2 - x1) * (y4 - y1) - (y2 - y1) * (x4 - x1);
            return d1 * d2 < 0.0 && d3 * d4 < 0.0;
        }

        /// <summary>
        /// Cross product of (p2 − p1) and (p3 − p1): positive when p1, p2, p3 turn counterclockwise
        /// in a y-up frame, negative when they turn clockwise, and zero when they are collinear.
        /// </summary>
        private static double Orientation(Double x1, Double y1, Double x2, Double y2, Double x3, Double y3)
        {
            #region section
            return (x2 - x1) * (y3 - y1) - (y2 - y1) * (x3 - x1);
            #endregion
        }

        /// <summary>
        /// Tests ring orientation at its leftmost vertex (smallest Lng, first index on ties), using
        /// the vertex before it and the one after it, and returns true when Orientation(leftmost,
        /// before, after) is positive. Example: (0,0), (1,0), (1,1), (0,1) as (Lng, Lat) picks
        /// index 0 with before (0,1) and after (1,0); the cross product is −1, so this
        /// counterclockwise square gives false.
        /// </summary>
        private static bool IsClockwise(List<KML.KMLSinglePoint> points)
        {
            #region section
            KML.KMLSinglePoint current = points[0];
            KML.KMLSinglePoint previous = points[0];
            KML.KMLSinglePoint leftmost = points[0];
            KML.KMLSinglePoint beforeLeftmost = points[0];
            int leftmostIndex = 0;
            int beforeIndex = 0;
            for (int i = 0; i < points.Count; i++)
            {
                if (current.Lng < leftmost.Lng)
                {
                    leftmostIndex = i;
                    leftmost = current;
                    beforeIndex = i - 1;
                    beforeLeftmost = previous;
                }
                previous = current;
                current = points[(i + 1) % points.Count];
            }
            // When index 0 is the leftmost vertex, the first loop never set its predecessor, so
            // this walk advances beforeIndex around the ring until its successor is 0, leaving it
            // at the last index.
            if (leftmostIndex == 0)
            {
                int next = (beforeIndex + 1) % points.Count;
                while (next != leftmostIndex)
                {
                    beforeIndex = next;
                    beforeLeftmost = points[beforeIndex];
                    next = (beforeIndex + 1) % points.Count;
                }
            }
            int afterIndex = (leftmostIndex + 1) % points.Count;
            return Orientation(leftmost.Lng, leftmost.Lat, beforeLeftmost.Lng, beforeLeftmost.Lat, points[afterIndex].Lng, points[afterIndex].Lat) > 0;
            #endregion
        }

        /// <summary>
        /// Builds one outline from two overlapping rings by walking both vertex lists with
        /// intersection nodes inserted. The walk starts at the westernmost node of polygonA, and at
        /// each intersection node it switches to the other list just after that node's twin. When
        /// the rings do not properly cross, the walk stays on polygonA and returns its vertices.
        /// </summary>
        private static List<KML.KMLSinglePoint> CombinePolygone(List<KML.KMLSinglePoint> polygonA, List<KML.KMLSinglePoint> polygonB)
        {
            #region section
            List<KML.KMLSinglePoint> list = new List<KML.KMLSinglePoint>();
            // listJt holds polygonA's vertices, each followed by its edge's intersections in order
            // of distance from the edge start. listIt holds polygonB's vertices with intersections
            // inserted the same way along B's edges.
            List<VertexNode> listJt = new List<VertexNode>();
            List<VertexNode> listIt = new List<VertexNode>();
            // Per-edge buffer of intersections along the current A edge, sorted before being
            // appended.
            List<VertexNode> arrayAddJt = new List<VertexNode>();

            bool firstPass = true;
            for (int k = 0; k < polygonA.Count; k++)
            {
                int y = (k + 1) % polygonA.Count;
                KML.KMLSinglePoint pt1 = polygonA[k];
                KML.KMLSinglePoint pt2 = polygonA[y];
                Boolean sloped = pt2.Lng != pt1.Lng;
                // Slope-intercept form y = k1·x + b1 of the A edge, with Lng as x; a vertical edge
                // leaves both at 0 and is handled separately.
                Double k1 = sloped ? ((pt2.Lat - pt1.Lat) / (pt2.Lng - pt1.Lng)) : 0;
                Double b1 = sloped ? (pt1.Lat - (pt1.Lng * k1)) : 0;

                listJt.Add(new VertexNode(pt1.Lng, pt1.Lat, k)); // long,lat,index
                arrayAddJt.Clear();
                for (int w = 0; w < polygonB.Count; w++)
                {
                    int z = (w + 1) % polygonB.Count;
                    KML.KMLSinglePoint pt3 = polygonB[w];
                    KML.KMLSinglePoint pt4 = polygonB[z];
                    // polygonB's vertex nodes are created only while processing the first A edge,
                    // so each appears once; intersections found later are inserted among them.
                    if (firstPass)
                        listIt.Add(new VertexNode(pt3.Lng, pt3.Lat, w));
                    if (SegmentsIntersect(pt1.Lng, pt1.Lat, pt2.Lng, pt2.Lat, pt3.Lng, pt3.Lat, pt4.Lng, pt4.Lat))
                    {
                        Double x0, y0;
                        // Intersection of the two lines. Two vertical edges cannot reach this
                        // point, because parallel segments never pass SegmentsIntersect.
                        if (pt4.Lng != pt3.Lng)
                        {
                            Double kPt34 = (pt4.Lat - pt3.Lat) / (pt4.Lng - pt3.Lng);
                            Double bPt34 = pt3.Lat - (pt3.Lng * kPt34);
                            if (sloped)
                            {
                                x0 = (b1 - bPt34) / (kPt34 - k1);
                                y0 = k1 * x0 + b1;
                            }
                            else
                            {
                                x0 = pt1.Lng;
                                y0 = kPt34 * x0 + bPt34;
                            }
                        }
                        else
                        {
                            x0 = pt3.Lng;
                            y0 = k1 * x0 + b1;
                        }
                        // Squared distance from the A edge's start, used to order intersections
                        // along that edge; ir below is the same measure from the B edge's start.
                        Double rr = (x0 - pt1.Lng) * (x0 - pt1.Lng) + (y0 - pt1.Lat) * (y0 - pt1.Lat);
                        // Node on A edge k, recording w as the B edge it crosses.
                        arrayAddJt.Add(new VertexNode(x0, y0, k, rr, w));
                        Double ir = (x0 - pt3.Lng) * (x0 - pt3.Lng) + (y0 - pt3.Lat) * (y0 - pt3.Lat);
                        // Finds where edge w's nodes sit in listIt and inserts the new node before
                        // the first node farther from pt3, or after the last node of edge w. The
                        // vertex node has Distance 0, so a crossing lands after its edge's vertex
                        // unless it coincides with it.
                        for (int m = 0; m < listIt.Count; m++)
                        {
                            VertexNode It = listIt[m];
                            VertexNode nextIt = listIt[(m + 1) % listIt.Count];
                            if (It.Index != w)
                                continue;
                            if (ir <= It.Distance)
                            {
                                listIt.Insert(m, new VertexNode(x0, y0, w, ir, k));
                                break;
                            }
                            // This is the last node of edge w, or the end of the list, so the
                            // crossing goes after it.
                            if (nextIt.Index != w || m == listIt.Count - 1)
                            {
                                listIt.Insert(m + 1, new VertexNode(x0, y0, w, ir, k));
                                break;
                            }
                        }
                    }
                }
                firstPass = false;
                if (arrayAddJt.Count > 0)
                {
                    // Crossings along this A edge, in order from pt1.
                    arrayAddJt = arrayAddJt.OrderBy(node => node.Distance).ToList();
                    listJt.AddRange(arrayAddJt);
                }
            }
            // Pairs each intersection node in listJt with its twin in listIt. Their indices
            // cross-reference the same (A edge, B edge) pair, and their coordinates are equal
            // because both nodes were built from the same x0, y0. Link stores the twin's position
            // in the other list; linking runs after all insertions, so those positions stay valid
            // during the walk.
            for (int a = 0; a < listJt.Count; a++)
            {
                VertexNode Jt = listJt[a];
                if (Jt.Partner == -1)
                    continue;
                for (int b = 0; b < listIt.Count; b++)
                {
                    VertexNode It = listIt[b];
                    if (It.Partner != -1 && Jt.Index == It.Partner && Jt.Partner == It.Index && Jt.Longitude == It.Longitude && Jt.Latitude == It.Latitude)
                    {
                        Jt.Link = b;
                        It.Link = a;
                    }
                }
            }
            // The walk starts at the listJt node with the smallest longitude; MergerPolygone
            // passes the western ring as polygonA.
            double minLng = listJt[0].Longitude;
            int start = 0;
            for (int i = 0; i < listJt.Count; i++)
            {
                if (minLng > listJt[i].Longitude)
                {
                    minLng = listJt[i].Longitude;
                    start = i;
                }
            }
            int t = start;
            bool first = true;
            List<VertexNode> current = listJt;
            // Runs until the walk is back at the start position in listJt; first lets the loop
            // begin at that position. Each intersection node switches lists and resumes just after
            // its twin, so the path changes rings at every crossing.
            while (t != start || first || current != listJt)
            {
                first = false;
                VertexNode node = current[t];
                list.Add(new KML.KMLSinglePoint(node.Latitude, node.Longitude, 0.0));
                if (node.Link == -1)
                {
                    t = (t + 1) % current.Count;
                }
                else
                {
                    int link = node.Link;
                    current = current == listJt ? listIt : listJt;
                    t = (link + 1) % current.Count;
                }
            }
            return list;
            #endregion section
        }

        /// <summary>
        /// Prepares two rings for CombinePolygone. A ring that IsClockwise reports as clockwise is
        /// replaced by a reversed copy, and the ring with the smaller minimum longitude (A on ties)
        /// becomes polygonA. The caller's lists are not modified.
        /// </summary>
        public static List<KML.KMLSinglePoint> MergerPolygone(List<KML.KMLSinglePoint> arrayResA, List<KML.KMLSinglePoint> arrayResB)
        {
            #region section
            if (IsClockwise(arrayResA))
            {
                List<KML.KMLSinglePoint> list = new List<KML.KMLSinglePoint>(arrayResA.Count);
                for (int i = arrayResA.Count - 1; i > -1; i--)
                    list.Add(arrayResA[i]);
                arrayResA = list;
            }
            if (IsClockwise(arrayResB))
            {
                List<KML.KMLSinglePoint> list = new List<KML.KMLSinglePoint>(arrayResB.Count);
                for (int i = arrayResB.Count - 1; i > -1; i--)
                    list.Add(arrayResB[i]);
                arrayResB = list;
            }
            // The minimum longitude of each ring decides which one is western.
            double x = arrayResA[0].Lng;
            for (int i = 0; i < arrayResA.Count; i++)
            {
                if (x > arrayResA[i].Lng)
                    x = arrayResA[i].Lng;
            }
            double x1 = arrayResB[0].Lng;
            for (int i = 0; i < arrayResB.Count; i++)
            {
                if (x1 > arrayResB[i].Lng)
                    x1 = arrayResB[i].Lng;
            }
            List<KML.KMLSinglePoint> westernPolygon;
            List<KML.KMLSinglePoint> easternPolygon;
            if (x <= x1)
            {
                westernPolygon = arrayResA;
                easternPolygon = arrayResB;
            }
            else
            {
                westernPolygon = arrayResB;
                easternPolygon = arrayResA;
            }
            return CombinePolygone(westernPolygon, easternPolygon);
            #endregion
        }

        /// <summary>
        /// Joins two polylines into one at their closest pair of ends, measured with GetDistance.
        /// If either list is null or has fewer than two points, the result is null.
        /// </summary>
        public static List<KML.KMLSinglePoint> MergerPolyline(List<KML.KMLSinglePoint> arrayResA, List<KML.KMLSinglePoint> arrayResB)
        {
            #region section
            if (arrayResA != null && arrayResA.Count > 1 && arrayResB != null && arrayResB.Count > 1)
            {
                KML.KMLSinglePoint first1 = arrayResA[0];
                KML.KMLSinglePoint last1 = arrayResA[arrayResA.Count - 1];
                KML.KMLSinglePoint first2 = arrayResB[0];
                KML.KMLSinglePoint last2 = arrayResB[arrayResB.Count - 1];
                double _fff = GetDistance(first1.Lat, first1.Lng, first2.Lat, first2.Lng);
                double _ffl = GetDistance(first1.Lat, first1.Lng, last2.Lat, last2.Lng);
                double _lff = GetDistance(last1.Lat, last1.Lng, first2.Lat, first2.Lng);
                double _llf = GetDistance(last1.Lat, last1.Lng, last2.Lat, last2.Lng);
                double minFirst = _fff < _ffl ? _fff : _ffl;
                double minLast = _lff < _llf ? _lff : _llf;
                List<KML.KMLSinglePoint> arr = new List<KML.KMLSinglePoint>();
                // When an end of B is strictly closer to A's first point than to A's last point, B
                // goes first and A follows; ties take the other branch, with A first.
                if (minFirst < minLast)//BA
                {
                    // B is reversed when its first point is the one nearest to A's first point, so
                    // that B ends at the end touching A.
                    if (minFirst == _fff)
                    {
                        for (int i = arrayResB.Count - 1; i > -1; i--)
                            arr.Add(arrayResB[i]);
                    }
                    else
                        arr.AddRange(arrayResB);

                    // Ends that coincide exactly share one point, so A's first point is skipped.
                    // Example: A = [P, Q] and B = [R, P] give [R, P, Q].
                    if (minFirst == 0)
                    {
                        for (int i = 1; i < arrayResA.Count; i++)
                            arr.Add(arrayResA[i]);
                    }
                    else
                        arr.AddRange(arrayResA);
                }
                else//AB
                {
                    // With A first, A's last point is dropped when it coincides with B's nearest
                    // end. B is then appended forward if its first point is nearest to A's last
                    // point, and reversed otherwise.
                    if (minLast == 0)
                    {
                        for (int i = 0; i < arrayResA.Count - 1; i++)
                            arr.Add(arrayResA[i]);
                    }
                    else
                        arr.AddRange(arrayResA);

                    if (minLast == _lff)
                        arr.AddRange(arrayResB);
                    else
                        for (int i = (arrayResB.Count - 1); i > -1; i--)
                            arr.Add(arrayResB[i]);
                }
                return arr;
            }
            return null;
            #endregion
        }

        /// <summary>
        /// Checks every edge of ring A against every edge of ring B in raw Lng/Lat for a proper
        /// crossing and stops at the first one found. Rings that only touch, or where one contains
        /// the other without crossing, give false.
        /// </summary>
        public static bool IsCrossPolygone(List<KML.KMLSinglePoint> arrayResA, List<KML.KMLSinglePoint> arrayResB)
        {
            #region section
            for (int j = 0; j < arrayResA.Count; j++)
            {
                int i = (j + 1) % arrayResA.Count;
                KML.KMLSinglePoint KKMLSinglePointA = arrayResA[j];
                KML.KMLSinglePoint KKMLSinglePointB = arrayResA[i];
                for (int bStart = 0; bStart < arrayResB.Count; bStart++)
                {
                    int bEnd = (bStart + 1) % arrayResB.Count;
                    KML.KMLSinglePoint _KKMLSinglePointA = arrayResB[bStart];
                    KML.KMLSinglePoint _KKMLSinglePointB = arrayResB[bEnd];
                    if (SegmentsIntersect(KKMLSinglePointA.Lng, KKMLSinglePointA.Lat, KKMLSinglePointB.Lng, KKMLSinglePointB.Lat, _KKMLSinglePointA.Lng, _KKMLSinglePointA.Lat, _KKMLSinglePointB.Lng, _KKMLSinglePointB.Lat))
                        return true;
                }
            }
            return false;
            #endregion
        }

        /// <summary>
        /// Returns points describing the overlap of two rings in Mercator integer units. These are
        /// all proper edge crossings converted back to coordinates or, when there are none, the
        /// vertices of each ring that lie strictly inside the other. It returns null when the
        /// bounding boxes do not meet or nothing is found.
        /// </summary>
        public static List<KML.KMLSinglePoint> IsCrossPolygonePoints(List<KML.KMLSinglePoint> arrayResA, List<KML.KMLSinglePoint> arrayResB)
        {
            #region section
            List<KML.KMLSinglePoint> list = new List<KML.KMLSinglePoint>();
            Point[] pointA = new Point[arrayResA.Count];
            // x, y, z and o track A's minimum x, minimum y, maximum x and maximum y; m, n, t and w
            // below do the same for B.
            int x = int.MaxValue;
            int y = int.MaxValue;
            int z = int.MinValue;
            int o = int.MinValue;
            for (int i = 0; i < arrayResA.Count; i++)
            {
                KML.KMLSinglePoint vertexA = arrayResA[i];
                int pointAX = 0;
                int pointAY = 0;
                GeoToPixel(vertexA.Lat, vertexA.Lng, ref pointAX, ref pointAY);
                pointA[i].X = pointAX;
                pointA[i].Y = pointAY;
                if (x > pointAX)
                {
                    x = pointAX;
                }
                if (z < pointAX)
                {
                    z = pointAX;
                }
                if (y > pointAY)
                {
                    y = pointAY;
                }
                if (o < pointAY)
                {
                    o = pointAY;
                }
            }
            Point[] pointB = new Point[arrayResB.Count];
            int m = int.MaxValue;
            int n = int.MaxValue;
            int t = int.MinValue;
            int w = int.MinValue;
            for (int i = 0; i < arrayResB.Count; i++)
            {
                KML.KMLSinglePoint vertexB = arrayResB[i];
                int pointBX = 0;
                int pointBY = 0;
                GeoToPixel(vertexB.Lat, vertexB.Lng, ref pointBX, ref pointBY);
                pointB[i].X = pointBX;
                pointB[i].Y = pointBY;
                if (m > pointBX)
                {
                    m = pointBX;
                }
                if (t < pointBX)
                {
                    t = pointBX;
                }
                if (n > pointBY)
                {
                    n = pointBY;
                }
                if (w < pointBY)
                {
                    w = pointBY;
                }
            }
            // Proceeds only when the bounding boxes overlap on both axes, edges included.
            if (x <= t && m <= z && y <= w && n <= o)
            {
                for (int i = 0; i < pointA.Length; i++)
                {
                    int j = (i + 1) % arrayResA.Count;
                    int a7 = pointA[i].X;
                    int a5 = pointA[i].Y;
                    int a6 = pointA[j].X;
                    int a4 = pointA[j].Y;
                    for (int l = 0; l < pointB.Length; l++)
                    {
                        int p = (l + 1) % arrayResB.Count;
                        int a3 = pointB[l].X;
                        int z1 = pointB[l].Y;
                        int a2 = pointB[p].X;
                        int a1 = pointB[p].Y;
                        // Intersection of the two lines, computed in double precision from the
                        // integer endpoints; in the vertical case x is taken from the vertical
                        // segment. Two vertical segments cannot reach here, because parallel
                        // segments fail SegmentsIntersect.
                        if (SegmentsIntersect(a7, a5, a6, a4, a3, z1, a2, a1))
                        {
                            bool slopedA = a6 != a7;
                            double k1 = 0.0;
                            double b1 = 0.0;
                            double _k1 = 0.0;
                            double _b1 = 0.0;
                            if (slopedA)
                            {
                                k1 = (double)(a4 - a5) / (double)(a6 - a7);
                                b1 = a5 - a7 * k1;
                            }
                            bool slopedB = a2 != a3;
                            if (slopedB)
                            {
                                _k1 = (double)(a1 - z1) / (double)(a2 - a3);
                                _b1 = z1 - a3 * _k1;
                            }
                            double crossLat = 0.0;
                            double crossLng = 0.0;
                            if (slopedA)
                            {
                                if (slopedB)
                                {
                                    // Solves k1·x + b1 = _k1·x + _b1 for x.
                                    double x0 = (b1 - _b1) / (_k1 - k1);
                                    double y0 = k1 * x0 + b1;
                                    PixelToGeo(x0, y0, ref crossLat, ref crossLng);
                                }
                                else
                                {
                                    double x0 = a2;
                                    double y0 = k1 * x0 + b1;
                                    PixelToGeo(x0, y0, ref crossLat, ref crossLng);
                                }
                            }
                            else
                            {
                                double x0 = a6;
                                double y0 = _k1 * x0 + _b1;
                                PixelToGeo(x0, y0, ref crossLat, ref crossLng);
                            }
                            list.Add(new KML.KMLSinglePoint(crossLat, crossLng, 0.0));
                        }
                    }
                }
                // No crossings means the rings are either disjoint or nested, so vertices strictly
                // inside the other ring are reported; vertices on the boundary are not.
                if (list.Count <= 0)
                {
                    for (int l = 0; l < pointA.Length; l++)
                    {
                        if (pointInsidePoligon((double)pointA[l].X, (double)pointA[l].Y, pointB) == ePointToPoly.INSIDE)
                        {
                            double insideLatA = 0.0;
                            double insideLngA = 0.0;
                            PixelToGeo((double)pointA[l].X, (double)pointA[l].Y, ref insideLatA, ref insideLngA);
                            KML.KMLSinglePoint _KMLSinglePointA = new KML.KMLSinglePoint(insideLatA, insideLngA, 0.0);
                            list.Add(_KMLSinglePointA);
                        }
                    }
                    for (int l = 0; l < pointB.Length; l++)
                    {
                        if (pointInsidePoligon((double)pointB[l].X, (double)pointB[l].Y, pointA) == ePointToPoly.INSIDE)
                        {
                            double insideLatB = 0.0;
                            double insideLngB = 0.0;
                            PixelToGeo((double)pointB[l].X, (double)pointB[l].Y, ref insideLatB, ref insideLngB);
                            KML.KMLSinglePoint KMLSinglePointA = new KML.KMLSinglePoint(insideLatB, insideLngB, 0.0);
                            list.Add(KMLSinglePointA);
                        }
                    }
                }
            }
            if (list.Count <= 0)
            {
                return null;
            }
            return list;
            #endregion
        }

        /// <summary>
        /// имеет общую точку пересечения
        /// </summary>
        public static List<KML.KMLSinglePoint> IsPolygonSelfIntersection(List<KML.KMLSinglePoint> arrayRes)
        {
            #region section
            // Tests each pair of edges of the closed ring in Mercator integer units and collects
            // every proper crossing, converted back to latitude and longitude. Adjacent edges
            // share an endpoint, so the strict test never counts them. The result is null when
            // there are no crossings or the ring has fewer than three points.
            List<KML.KMLSinglePoint> list = new List<KML.KMLSinglePoint>();

            if (arrayRes != null && arrayRes.Count > 2)
            {
                int tsL = arrayRes.Count;
                for (int i = 0, i2 = 1; i < tsL; i++, i2++)
                {
                    for (int k = i + 1, j = i2 + 1; k < tsL; k++, j++)
                    {
                        // Skips the edge directly after edge i. The index j is compared before
                        // wrapping, so the pair made of the first edge and the closing edge is
                        // still tested, and the strict test rejects it through their shared
                        // vertex.
                        if (k != i2 && j != i)
                        {
                            KML.KMLSinglePoint KMLSinglePointA = arrayRes[i];
                            KML.KMLSinglePoint KMLSinglePointB = arrayRes[i2 % tsL];
                            KML.KMLSinglePoint _KMLSinglePointA = arrayRes[k];
                            KML.KMLSinglePoint _KMLSinglePointB = arrayRes[j % tsL];

                            int ax = 0, ay = 0, bx = 0, by = 0, cx = 0, cy = 0, dx = 0, dy = 0;
                            GeoToPixel(KMLSinglePointA.Lat, KMLSinglePointA.Lng, ref ax, ref ay);
                            GeoToPixel(KMLSinglePointB.Lat, KMLSinglePointB.Lng, ref bx, ref by);
                            GeoToPixel(_KMLSinglePointA.Lat, _KMLSinglePointA.Lng, ref cx, ref cy);
                            GeoToPixel(_KMLSinglePointB.Lat, _KMLSinglePointB.Lng, ref dx, ref dy);
                            if (SegmentsIntersect(ax, ay, bx, by, cx, cy, dx, dy))
                            {
                                bool slopedA = bx != ax;
                                double m = 0.0;
                                double b = 0.0;
                                double K = 0.0;
                                double d = 0.0;
                                if (slopedA)
                                {
                                    m = (double)(by - ay) / (double)(bx - ax);
                                    b = ay - ax * m;
                                }
                                bool slopedB = dx != cx;
                                if (slopedB)
                                {
                                    K = (double)(dy - cy) / (double)(dx - cx);
                                    d = cy - cx * K;
                                }
                                double x_ = 0.0;
                                double y_ = 0.0;
                                if (slopedA)
                                {
                                    if (slopedB)
                                    {
                                        double x0 = (b - d) / (K - m);
                                        double y0 = m * x0 + b;
                                        PixelToGeo(x0, y0, ref x_, ref y_);
                                    }
                                    else
                                    {
                                        double x0 = dx;
                                        double y0 = m * x0 + b;
                                        PixelToGeo(x0, y0, ref x_, ref y_);
                                    }
                                }
                                else
                                {
                                    double x0 = bx;
                                    double y0 = K * x0 + d;
                                    PixelToGeo(x0, y0, ref x_, ref y_);
                                }
                                // PixelToGeo wrote latitude into x_ and longitude into y_, which
                                // matches the (lat, lng) order of the KMLSinglePoint constructor.
                                list.Add(new KML.KMLSinglePoint(x_, y_, 0.0));
                            }
                        }
                    }
                }
            }
            if (list.Count <= 0)
                return null;
            return list;
            #endregion
        }

        /// <summary>
        /// Повторяющиеся соседние вершины полигона
        /// </summary>
        public static List<KML.KMLSinglePoint> IsPolygonContainsDuplicateVertices(List<KML.KMLSinglePoint> arrayRes)
        {
            #region section
            // Reports each run of equal consecutive vertices in a closed ring once, including a
            // run that wraps from the last vertex to the first. lastLat and lastLng hold the
            // coordinates of the run being reported; double.MaxValue means no run is open.
            List<KML.KMLSinglePoint> list = new List<KML.KMLSinglePoint>();

            if (arrayRes != null && arrayRes.Count > 2)
            {
                double lastLat = double.MaxValue;
                double lastLng = double.MaxValue;
                int count = arrayRes.Count;
                for (int i = 0, j = 1; i < count; i++, j++)
                {
                    KML.KMLSinglePoint KMLSinglePointX = arrayRes[i];
                    KML.KMLSinglePoint KMLSinglePointNext = arrayRes[j % arrayRes.Count];
                    if (KMLSinglePointX.Lat == KMLSinglePointNext.Lat && KMLSinglePointX.Lng == KMLSinglePointNext.Lng)
                    {
                        if (lastLat == KMLSinglePointX.Lat && lastLng == KMLSinglePointX.Lng)
                            continue;
                        // A run starting at index 0 may continue backward from the end of the
                        // list. Those trailing equal vertices are cut from the loop range so the
                        // wrap does not report the run a second time. Example: [A, A, B, A]
                        // reports A once: count drops to 3, and the pair (A at 3, A at 0) is never
                        // compared.
                        if (i == 0)
                        {
                            for (int m = arrayRes.Count - 1; m > -1; m--)
                            {
                                KML.KMLSinglePoint KMLSinglePointTail = arrayRes[m];
                                if (KMLSinglePointX.Lat != KMLSinglePointTail.Lat || KMLSinglePointX.Lng != KMLSinglePointTail.Lng)
                                    break;
                                count--;
                            }
                        }
                        lastLat = KMLSinglePointX.Lat;
                        lastLng = KMLSinglePointX.Lng;
                        KML.KMLSinglePoint KMLSinglePointY = new KML.KMLSinglePoint(KMLSinglePointX.Lat, KMLSinglePointX.Lng, 0.0);
                        list.Add(KMLSinglePointY);
                    }
                    else
                    {
                        // A differing pair ends the run, so a later run with the same coordinates
                        // is reported again.
                        lastLat = double.MaxValue;
                        lastLng = double.MaxValue;
                    }
                }
            }

            if (list.Count <= 0)
                return null;
            return list;
            #endregion
        }

        /// <summary>
        /// Повторяющиеся соседние вершины линии
        /// </summary>
        public static List<KML.KMLSinglePoint> IsPolylineContainsDuplicateVertices(List<KML.KMLSinglePoint> arrayRes)
        {
            #region section
            // Same run reporting for an open line: pairs stop at the last point, with no wrap.
            // Example: [A, A, A, B, B] gives [A, B]. The result is null when nothing repeats or
            // the line has fewer than two points.
            List<KML.KMLSinglePoint> list = new List<KML.KMLSinglePoint>();
            if (arrayRes != null && arrayRes.Count > 1)
            {
                double lastLat = double.MaxValue;
                double lastLng = double.MaxValue;
                for (int i = 0, j = 1; j < arrayRes.Count; i++, j++)
                {
                    KML.KMLSinglePoint KMLSinglePointX = arrayRes[i];
                    KML.KMLSinglePoint KMLSinglePointNext = arrayRes[j];
                    if (KMLSinglePointX.Lat == KMLSinglePointNext.Lat && KMLSinglePointX.Lng == KMLSinglePointNext.Lng)
                    {
                        if (lastLat == KMLSinglePointX.Lat && lastLng == KMLSinglePointX.Lng)
                            continue;
                        lastLat = KMLSinglePointX.Lat;
                        lastLng = KMLSinglePointX.Lng;
                        KML.KMLSinglePoint KMLSinglePointY = new KML.KMLSinglePoint(KMLSinglePointX.Lat, KMLSinglePointX.Lng, 0.0);
                        list.Add(KMLSinglePointY);
                    }
                    else
                    {
                        lastLat = double.MaxValue;
                        lastLng = double.MaxValue;
                    }
                }
            }
            if (list.Count <= 0)
                return null;
            return list;
            #endregion
        }

        /// <summary>
        /// Parameters of the bitmap transform from ConstructionPolygon, read by AddPoint.
        /// ScaleFactor is the cosine of the centre latitude, Scale is pixels per degree, OriginX is
        /// the pixel margin for both axes, OriginY is the maximum latitude and Offset is the
        /// minimum longitude.
        /// </summary>
        private class ProjectionSettings
        {
            internal double ScaleFactor;
            internal double Scale;
            internal int OriginX;
            internal double OriginY;
            internal double Offset;

            internal ProjectionSettings(double scaleFactor, double scale, int originX, double originY, double offset)
            {
                ScaleFactor = scaleFactor;
                Scale = scale;
                OriginX = originX;
                OriginY = originY;
                Offset = offset;
            }
        }

        /// <summary>
        /// Row span of the outer outline in one bitmap column. TraceOuterContour widens it, and
        /// TraceInnerContours scans it top to bottom; StartRow and EndRow are both inclusive.
        /// </summary>
        private class ColumnRun
        {
            internal int Column;
            internal int StartRow;
            internal int EndRow;

            internal ColumnRun(int column, int row)
            {
                Column = column;
                StartRow = EndRow = row;
            }
        }

        /// <summary>
        /// Node in CombinePolygone's lists. Index is the edge or vertex number in the node's own
        /// ring; Distance is the squared distance from that edge's start (0 for a vertex). Partner
        /// is the crossing edge of the other ring (−1 for vertices), and Link is the twin's
        /// position in the other list (−1 until paired).
        /// </summary>
        private class VertexNode
        {
            internal double Longitude;
            internal double Latitude;
            internal int Index;
            internal double Distance;
            internal int Partner;
            internal int Link;

            internal VertexNode(double longitude, double latitude, int index)
            {
                Longitude = longitude;
                Latitude = latitude;
                Index = index;
                Distance = 0.0;
                Partner = -1;
                Link = -1;
            }

            internal VertexNode(double longitude, double latitude, int index, double distance, int partner)
            {
                Longitude = longitude;
                Latitude = latitude;
                Index = index;
                Distance = distance;
                Partner = partner;
                Link = -1;
            }

            public override string ToString()
            {
                return StringResources.jc(8664) + Longitude.ToString(StringResources.jc(8645)) + StringResources.jc(8646) + Latitude.ToString(StringResources.jc(8645));
            }
        }

        /// <summary>
        /// Shared by the drawing stage and every ProgressReporter of one ConstructionPolygon call.
        /// LastPercent suppresses repeated callbacks with the same value, across stages as well.
        /// </summary>
        private sealed class ProgressState
        {
            public AGInterfaces.ReportProgress Callback;
            public int Percent;
            public float Weight;
            public int LastPercent;
        }

        private sealed class ProgressReporter
        {
            public float Offset;
            public ProgressState State;

            internal void ReportPercent(int percent, object userState)
            {
                // Scales a stage percent into the overall range as percent / Weight + Offset.
                // Example: Weight 3, Offset 33.33 and an outer trace at 60 % give (int)(20 +
                // 33.33) = 53 %.
                State.Percent = (int)(percent / State.Weight + Offset);
                if (State.LastPercent != State.Percent)
                {
                    State.LastPercent = State.Percent;
                    State.Callback(State.LastPercent, userState);
                }
            }
        }

        private sealed partial class ProgressReporterAlt
        {
            public float Offset;
            public ProgressState State;
        }
    }
}
