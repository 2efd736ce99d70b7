// Stand-in for the maker's KML library: one geographic point (latitude, longitude, altitude in degrees and metres).
using System;

namespace KML
{
    [Serializable]
    public class KMLSinglePoint
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
        public double Altitude { get; set; }

        public KMLSinglePoint()
        {
        }

        public KMLSinglePoint(double latitude, double longitude, double altitude)
        {
            Latitude = latitude;
            Longitude = longitude;
            Altitude = altitude;
        }

        public KMLSinglePoint(KMLSinglePoint point)
            : this(point.Latitude, point.Longitude, point.Altitude)
        {
        }
    }
}
