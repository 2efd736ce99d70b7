// Stand-in for the maker's KML library: a line through its points, with the width (metres either side) it covers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Linq;

namespace KML
{
    [Serializable]
    public class KMLPolyline : KMLMultipointObject
    {
        /// <summary>How far either side of the line still counts as on it (metres).</summary>
        public int Exterior { get; set; }

        public KMLPolyline()
        {
        }

        public KMLPolyline(Guid id, string name, KMLStyle style, IEnumerable<KMLSinglePoint> points)
            : base(id, name, style, points)
        {
        }

        /// <summary>A Placemark with the line's own style (when it has one) and its points as a LineString.</summary>
        public override XElement ToXElement()
        {
            var element = Placemark();
            if (Style != null)
                element.Add(Style.ToXElement());
            element.Add(new XElement("LineString",
                new XAttribute("exterior", Exterior.ToString(CultureInfo.InvariantCulture)),
                new XElement("coordinates", Coordinates(Points))));
            return element;
        }

        internal static KMLPolyline FromXElement(XElement line, XElement style)
        {
            var exterior = (string)line.Attribute("exterior");
            return new KMLPolyline
            {
                Style = style == null ? null : new KMLStyle(style),
                Points = ParseCoordinates((string)line.Element("coordinates")),
                Exterior = string.IsNullOrEmpty(exterior) ? 0 : int.Parse(exterior, CultureInfo.InvariantCulture)
            };
        }
    }
}
