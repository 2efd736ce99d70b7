// Stand-in for the maker's KML library: a line (its points in Points) with the width of the band drawn around it
// (Exterior, metres; kept in the placemark's LineString as an "exterior" attribute of this program).
using System;
using System.Globalization;
using System.Xml.Linq;

namespace KML
{
    [Serializable]
    public class KMLPolyline : KMLMultipointObject
    {
        public int Exterior { get; set; }

        /// <summary>A Placemark with the line's own style (when it has one) and its LineString.</summary>
        public override XElement ToXElement()
        {
            var element = Placemark();
            if (Style != null)
                element.Add(Style.ToXElement());
            element.Add(new XElement("LineString", new XAttribute("exterior", Exterior.ToString(CultureInfo.InvariantCulture)),
                new XElement("coordinates", Coordinates(Points))));
            return element;
        }

        internal static KMLPolyline FromXElement(XElement line, XElement style)
        {
            return new KMLPolyline
            {
                Style = style == null ? null : new KMLStyle(style),
                Exterior = (int?)line.Attribute("exterior") ?? 0,
                Points = ParseCoordinates((string)line.Element("coordinates"))
            };
        }
    }
}
