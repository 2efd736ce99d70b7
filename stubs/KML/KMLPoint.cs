// Stand-in for the maker's KML library: a point (latitude, longitude in degrees) with a radius in metres around it.
using System;

namespace KML
{
    [Serializable]
    public class KMLPoint : KMLGeoObject
    {
        public double Lat { get; set; }
        public double Lng { get; set; }
        public double Radius { get; set; }

        public KMLPoint()
        {
        }

        public KMLPoint(KMLStyle style, Guid id, string name, double lat, double lng)
            : base(id, name, style)
        {
            Lat = lat;
            Lng = lng;
        }
    }
}
