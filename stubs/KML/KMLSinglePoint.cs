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

        /// <summary>The same latitude and longitude under the short names the map part reads.</summary>
        public double Lat { get => Latitude; set => Latitude = value; }
        public double Lng { get => Longitude; set => Longitude = value; }

        public KMLSinglePoint()
        {
        }

        public KMLSinglePoint(double latitude, double longitude, double altitude)
        {
            Latitude = latitude;
            Longitude = longitude;
            Altitude = altitude;
        }

        /// <summary>A copy of the point.</summary>
        public object Clone()
        {
            return new KMLSinglePoint(this);
        }

        public KMLSinglePoint(KMLSinglePoint point)
            : this(point.Latitude, point.Longitude, point.Altitude)
        {
        }
    }
}
