using System;
using System.Collections.Generic;
using KML;

namespace AutoGRAPHShell.Modules.ProcessedAreaCalculation
{
    /// <summary>
    /// The shell's built-in area calculation, shared by the geofence editors and the scheme loading:
    /// the square (sq. m.) and perimeter (m) of a geofence shape. The fields processing module
    /// measures processed areas on a projected raster; a geofence outline needs only its polygon, so
    /// the square is taken on the Earth's sphere (holes are cut out) and the perimeter of the outer
    /// ring by great-circle distances. A shape that is no polygon gives (0, 0).
    /// </summary>
    public class ProcessedAreaCalculationHybrid
    {
        private const double EarthRadius = 6371008.8;
        private const double ToRadians = Math.PI / 180.0;

        public static Tuple<double, double> CalculateSquarePerimeter(KMLBaseObject kmlObject)
        {
            KMLPolygon polygon = kmlObject as KMLPolygon;
            if (polygon == null || polygon.Points == null || polygon.Points.Count < 3)
                return new Tuple<double, double>(0.0, 0.0);

            double square = RingSquare(polygon.Points);
            if (polygon.Holes != null)
            {
                foreach (List<KMLSinglePoint> hole in polygon.Holes)
                {
                    if (hole != null && hole.Count >= 3)
                        square -= RingSquare(hole);
                }
            }
            return new Tuple<double, double>(Math.Max(square, 0.0), RingPerimeter(polygon.Points));
        }

        // Spherical excess of a ring closed from its last point back to the first.
        private static double RingSquare(IList<KMLSinglePoint> ring)
        {
            double sum = 0.0;
            for (int i = 0; i < ring.Count; i++)
            {
                KMLSinglePoint a = ring[i];
                KMLSinglePoint b = ring[(i + 1) % ring.Count];
                double dLon = (b.Longitude - a.Longitude) * ToRadians;
                if (dLon > Math.PI)
                    dLon -= 2 * Math.PI;
                else if (dLon < -Math.PI)
                    dLon += 2 * Math.PI;
                sum += dLon * (2 + Math.Sin(a.Latitude * ToRadians) + Math.Sin(b.Latitude * ToRadians));
            }
            return Math.Abs(sum * EarthRadius * EarthRadius / 2.0);
        }

        private static double RingPerimeter(IList<KMLSinglePoint> ring)
        {
            double perimeter = 0.0;
            for (int i = 0; i < ring.Count; i++)
                perimeter += Distance(ring[i], ring[(i + 1) % ring.Count]);
            return perimeter;
        }

        private static double Distance(KMLSinglePoint a, KMLSinglePoint b)
        {
            double lat1 = a.Latitude * ToRadians;
            double lat2 = b.Latitude * ToRadians;
            double sinLat = Math.Sin((lat2 - lat1) / 2);
            double sinLon = Math.Sin((b.Longitude - a.Longitude) * ToRadians / 2);
            double h = sinLat * sinLat + Math.Cos(lat1) * Math.Cos(lat2) * sinLon * sinLon;
            return 2 * EarthRadius * Math.Asin(Math.Min(1.0, Math.Sqrt(h)));
        }
    }
}
