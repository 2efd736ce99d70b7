// Stand-in for the maker's KML library: a text label placed at a point of the map.
using System;
using System.Xml.Linq;

namespace KML
{
    [Serializable]
    public class KMLLabel : KMLGeoObject
    {
        public double Lat { get; set; }
        public double Lng { get; set; }

        public override XElement ToXElement()
        {
            var element = Placemark();
            element.Add(new XElement("Point", new XElement("coordinates", Coordinates(new[] { new KMLSinglePoint(Lat, Lng, 0) }))));
            return element;
        }
    }
}
