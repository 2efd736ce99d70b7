// Stand-in for the maker's KML library: a point (latitude, longitude in degrees) with a radius in metres around it.
using System;
using System.Globalization;
using System.Xml.Linq;

namespace KML
{
    [Serializable]
    public class KMLPoint : KMLGeoObject
    {
        public double Lat { get; set; }
        public double Lng { get; set; }
        public int Radius { get; set; }

        public KMLPoint()
        {
        }

        public KMLPoint(KMLStyle style, Guid id, string name, double lat, double lng)
            : base(id, name, style)
        {
            Lat = lat;
            Lng = lng;
        }

        public override XElement ToXElement()
        {
            var element = Placemark();
            element.Add(new XElement("Point",
                new XAttribute("radius", Radius.ToString(CultureInfo.InvariantCulture)),
                new XElement("coordinates", Coordinates(new[] { new KMLSinglePoint(Lat, Lng, 0) }))));
            return element;
        }

        internal static KMLPoint FromXElement(XElement point)
        {
            var place = ParseCoordinates((string)point.Element("coordinates"));
            var radius = (string)point.Attribute("radius");
            return new KMLPoint
            {
                Lat = place.Count > 0 ? place[0].Latitude : 0,
                Lng = place.Count > 0 ? place[0].Longitude : 0,
                Radius = string.IsNullOrEmpty(radius) ? 0 : (int)Math.Round(double.Parse(radius, CultureInfo.InvariantCulture))
            };
        }
    }
}
