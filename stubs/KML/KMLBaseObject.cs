// Stand-in for the maker's KML library: base of the objects (points, lines, polygons) a KML file holds.
using System;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;

namespace KML
{
    /// <summary>
    /// An object of a KML document, identified by guid and named.
    /// </summary>
    [Serializable]
    public abstract class KMLBaseObject
    {
        public Guid ID { get; set; }
        public string Name { get; set; }

        /// <summary>The named values of the object's ExtendedData, by name; null when it has none.</summary>
        public KMLMetadata Metadata { get; set; }

        /// <summary>What the program keeps with the object while it is shown (not written to the document).</summary>
        [NonSerialized]
        private object tag;
        public object Tag { get => tag; set => tag = value; }

        /// <summary>Settings of the program kept with the object in the document; null when there are none.</summary>
        public object AgSettings { get; set; }

        protected KMLBaseObject()
        {
        }

        protected KMLBaseObject(Guid id, string name)
        {
            ID = id;
            Name = name;
        }

        /// <summary>A copy of the object made through its KML form (the program's settings object is shared).</summary>
        public object Clone()
        {
            KMLBaseObject copy = Parse(ToXElement());
            copy.AgSettings = AgSettings;
            return copy;
        }

        /// <summary>The object as a KML element (Folder or Placemark) with its id and name.</summary>
        public abstract XElement ToXElement();

        /// <summary>The object a KML element written by ToXElement holds (Folder, or a Placemark with a Point, Polygon or LineString).</summary>
        public static KMLBaseObject Parse(XElement element)
        {
            KMLBaseObject result;
            switch (element.Name.LocalName)
            {
                case "Folder":
                    var folder = new KMLFolder();
                    foreach (var child in element.Elements().Where(e => e.Name.LocalName == "Folder" || e.Name.LocalName == "Placemark"))
                        folder.Items.Add(Parse(child));
                    result = folder;
                    break;
                case "Placemark":
                    var point = element.Element("Point");
                    var polygon = element.Element("Polygon");
                    var line = element.Element("LineString");
                    KMLGeoObject geoObject;
                    if (point != null)
                        geoObject = KMLPoint.FromXElement(point);
                    else if (polygon != null)
                        geoObject = KMLPolygon.FromXElement(polygon, element.Element("Style"));
                    else if (line != null)
                        geoObject = KMLPolyline.FromXElement(line, element.Element("Style"));
                    else
                        throw new FormatException("A placemark without a point, polygon or line.");
                    var styleUrl = (string)element.Element("styleUrl");
                    geoObject.StyleID = string.IsNullOrEmpty(styleUrl) ? null : styleUrl.TrimStart('#');
                    result = geoObject;
                    break;
                default:
                    throw new FormatException("Not a KML object: " + element.Name.LocalName);
            }

            var id = (string)element.Attribute("id");
            result.ID = string.IsNullOrEmpty(id) ? Guid.Empty : new Guid(id);
            result.Name = (string)element.Element("name");
            var data = element.Element("ExtendedData")?.Elements().Where(e => e.Name.LocalName == "Data").ToList();
            if (data != null && data.Count > 0)
            {
                result.Metadata = new KMLMetadata();
                foreach (var group in data.Select(e => new KMLMetaItem((string)e.Attribute("name"), (string)e.Element("value") ?? e.Value))
                    .Where(item => item.Name != null)
                    .GroupBy(item => item.Name))
                    result.Metadata[group.Key] = group.First();
            }
            return result;
        }

        /// <summary>Whether the other object is written the same way (same kind, id, name, places and style).</summary>
        public bool IsEqual(KMLBaseObject other)
        {
            return other != null && XNode.DeepEquals(ToXElement(), other.ToXElement());
        }

        /// <summary>The element with the object's id and name that the kinds of objects write themselves into.</summary>
        protected XElement Header(string elementName)
        {
            return new XElement(elementName, new XAttribute("id", ID.ToString()), new XElement("name", Name ?? string.Empty));
        }

        internal static string Coordinates(System.Collections.Generic.IEnumerable<KMLSinglePoint> points)
        {
            return string.Join(" ", points.Select(p => string.Join(",",
                p.Longitude.ToString("R", CultureInfo.InvariantCulture),
                p.Latitude.ToString("R", CultureInfo.InvariantCulture),
                p.Altitude.ToString("R", CultureInfo.InvariantCulture))));
        }

        internal static System.Collections.Generic.List<KMLSinglePoint> ParseCoordinates(string text)
        {
            return (text ?? string.Empty)
                .Split(new[] { ' ', '\n', '\r', '\t' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(tuple => tuple.Split(','))
                .Select(parts => new KMLSinglePoint(
                    double.Parse(parts[1], CultureInfo.InvariantCulture),
                    double.Parse(parts[0], CultureInfo.InvariantCulture),
                    parts.Length > 2 ? double.Parse(parts[2], CultureInfo.InvariantCulture) : 0))
                .ToList();
        }
    }
}
