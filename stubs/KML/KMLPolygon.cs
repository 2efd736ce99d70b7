// Stand-in for the maker's KML library: a polygon (outer ring in Points) with holes (inner rings).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace KML
{
    [Serializable]
    public class KMLPolygon : KMLMultipointObject
    {
        public List<List<KMLSinglePoint>> Holes { get; set; } = new List<List<KMLSinglePoint>>();

        public KMLPolygon()
        {
        }

        public KMLPolygon(Guid id, string name, KMLStyle style, KMLSinglePoint[] points)
            : base(id, name, style, points)
        {
        }

        /// <summary>A Placemark with the polygon's own style (when it has one), outer ring and holes.</summary>
        public override XElement ToXElement()
        {
            var element = Placemark();
            if (Style != null)
                element.Add(Style.ToXElement());
            var polygon = new XElement("Polygon", new XElement("outerBoundaryIs", Ring(Points)));
            foreach (var hole in Holes)
                polygon.Add(new XElement("innerBoundaryIs", Ring(hole)));
            element.Add(polygon);
            return element;
        }

        private static XElement Ring(IEnumerable<KMLSinglePoint> points)
        {
            return new XElement("LinearRing", new XElement("coordinates", Coordinates(points)));
        }

        internal static KMLPolygon FromXElement(XElement polygon, XElement style)
        {
            return new KMLPolygon
            {
                Style = style == null ? null : new KMLStyle(style),
                Points = ParseCoordinates((string)polygon.Element("outerBoundaryIs")?.Element("LinearRing")?.Element("coordinates")),
                Holes = polygon.Elements("innerBoundaryIs")
                    .Select(ring => ParseCoordinates((string)ring.Element("LinearRing")?.Element("coordinates")))
                    .ToList()
            };
        }
    }
}
