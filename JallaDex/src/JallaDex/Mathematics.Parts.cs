using System;

namespace JallaDex
{
    public sealed partial class Mathematics
    {
        /// <summary>
        /// The corner of a circle's bounding box to the north-east: offsets by distance due north along
        /// the meridian and shifts the longitude eastward by the same angle (AxesEllipseInvert's mirror).
        /// </summary>
        public static void AxesEllipse(double Lat1, double Lon1, double distance, ref double Lat2, ref double Lon2)
        {
            double lat1 = Lat1 * (Math.PI / 180.0);
            double lon1 = Lon1 * (Math.PI / 180.0);
            double angle = distance / 6378137.0;
            Lat2 = (lat1 + angle) * (180.0 / Math.PI);
            double cosAngle = Math.Cos(angle);
            double sinLat = Math.Sin(lat1) * cosAngle;
            double numerator = 1.0 - cosAngle * cosAngle;
            double denominator = 1.0 - sinLat * sinLat;
            double lon2;
            if (denominator < Epsilon)
                lon2 = lon1;
            else
                lon2 = (lon1 + Math.Asin(Math.Sqrt(numerator / denominator)) + Math.PI) % (2.0 * Math.PI) - Math.PI;
            Lon2 = lon2 * (180.0 / Math.PI);
        }

        /// <summary>GetNewGeoPoint into a shape's vertex.</summary>
        public static void GetNewGeoPoint(double Lat1, double Lon1, double distance, double azimuth, ref GeoClasses.IntermediateCoordinates newPoint)
        {
            double latitude = 0.0;
            double longitude = 0.0;
            GetNewGeoPoint(Lat1, Lon1, distance, azimuth, ref latitude, ref longitude);
            newPoint.SetIntermediateCoordinates(latitude, longitude);
        }

        /// <summary>The point the distance due east (azimuth 90).</summary>
        public static void GetNewGeoPoint90(double Lat1, double Lon1, double distance, GeoClasses.PointDouble newPoint)
        {
            GetNewGeoPoint(Lat1, Lon1, distance, 90.0, newPoint);
        }

        /// <summary>The point the distance due west (azimuth 270).</summary>
        public static void GetNewGeoPoint270(double Lat1, double Lon1, double distance, GeoClasses.PointDouble newPoint)
        {
            GetNewGeoPoint(Lat1, Lon1, distance, 270.0, newPoint);
        }

        /// <summary>Initial bearing on a sphere from the first point to the second, degrees clockwise from north in [0, 360).</summary>
        public static double GetAzimuth(double Lat1, double Lon1, double Lat2, double Lon2)
        {
            double lat1 = Lat1 * (Math.PI / 180.0);
            double lat2 = Lat2 * (Math.PI / 180.0);
            double dLon = (Lon2 - Lon1) * (Math.PI / 180.0);
            double y = Math.Sin(dLon) * Math.Cos(lat2);
            double x = Math.Cos(lat1) * Math.Sin(lat2) - Math.Sin(lat1) * Math.Cos(lat2) * Math.Cos(dLon);
            return (Math.Atan2(y, x) * (180.0 / Math.PI) + 360.0) % 360.0;
        }

        /// <summary>
        /// The point of the segment nearest to (x, y), clamped to its ends, into nearest (Longitude holds x,
        /// Latitude holds y); returns the segment's squared length.
        /// </summary>
        public static double GetPointOnSegment(double x1, double y1, double x2, double y2, double x, double y, GeoClasses.PointDouble nearest)
        {
            double dx = x2 - x1, dy = y2 - y1;
            double lengthSquared = dx * dx + dy * dy;
            double t = lengthSquared > 0.0 ? ((x - x1) * dx + (y - y1) * dy) / lengthSquared : 0.0;
            t = Math.Max(0.0, Math.Min(1.0, t));
            nearest.Longitude = x1 + t * dx;
            nearest.Latitude = y1 + t * dy;
            return lengthSquared;
        }

        /// <summary>Sets the colour matrix to tint a picture with the colour (each channel scaled by the colour's).</summary>
        public static void EditColorMatrix(System.Drawing.Color color, System.Drawing.Imaging.ColorMatrix matrix)
        {
            matrix.Matrix00 = color.R / 255f;
            matrix.Matrix11 = color.G / 255f;
            matrix.Matrix22 = color.B / 255f;
        }

        /// <summary>The crossing-parity test on screen points.</summary>
        public static ePointToPoly pointInsidePoligon(double X, double Y, System.Drawing.PointF[] pointf) =>
            CrossingParity(X, Y, pointf.Length, i => pointf[i].X, i => pointf[i].Y);

        /// <summary>The crossing-parity test on a shape's vertices, X as longitude and Y as latitude.</summary>
        public static ePointToPoly pointInsidePoligon(double X, double Y, GeoClasses.IntermediateCoordinates[] pointf) =>
            CrossingParity(X, Y, pointf.Length, i => pointf[i].Longitude, i => pointf[i].Latitude);

        /// <summary>The crossing-parity test over count vertices read through x and y (the polygon taken as closed).</summary>
        private static ePointToPoly CrossingParity(double X, double Y, int count, Func<int, double> x, Func<int, double> y)
        {
            bool parity = false;
            for (int current = 0, next = 1; current < count; current++, next++)
            {
                next %= count;
                PointEdgeResult edge = EdgeType(x(current), y(current), x(next), y(next), X, Y);
                if (edge == PointEdgeResult.Touching)
                    return ePointToPoly.BOUNDARY;
                if (edge == PointEdgeResult.Crossing)
                    parity = !parity;
            }
            return parity ? ePointToPoly.INSIDE : ePointToPoly.OUTSIDE;
        }
    }
}
