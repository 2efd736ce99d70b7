// Stand-in for the maker's KML library: a KML document (geofence maps). The objects and styles of a document read are
// listed in Items and Styles, and the document is written from them (as the program changed them).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace KML
{
    public class KMLFile : KMLFolder
    {
        private static readonly XNamespace Kml = "http://www.opengis.net/kml/2.2";

        public KMLFile(string name, KMLBaseObject[] items)
        {
            ID = Guid.NewGuid();
            Name = name;
            Items.AddRange(items ?? new KMLBaseObject[0]);
        }

        /// <summary>The document the file holds; a name that is no file gives a new empty document of that name.</summary>
        public KMLFile(string path)
            : this(File.Exists(path) ? XDocument.Load(path) : null, 0, File.Exists(path) ? Path.GetFileNameWithoutExtension(path) : path)
        {
        }

        public KMLFile(string path, int defaultPointRadius)
            : this(XDocument.Load(path), defaultPointRadius, Path.GetFileNameWithoutExtension(path))
        {
        }

        public KMLFile(Stream stream, int defaultPointRadius)
            : this(stream, defaultPointRadius, false, false)
        {
        }

        public KMLFile(Stream stream, int defaultPointRadius, bool rebuildExtensions, bool addGeoId)
            : this(XDocument.Load(stream), defaultPointRadius, null)
        {
        }

        private KMLFile(XDocument document, int defaultPointRadius, string fallbackName)
        {
            DefaultPointRadius = defaultPointRadius;
            ID = Guid.NewGuid();
            var root = document?.Descendants().FirstOrDefault(e => e.Name.LocalName == "Document");
            Name = root?.Elements().FirstOrDefault(e => e.Name.LocalName == "name")?.Value ?? fallbackName;
            if (root == null)
                return;
            // The objects read their parts by plain names, as ToXElement writes them.
            foreach (var element in root.DescendantsAndSelf())
                element.Name = element.Name.LocalName;
            foreach (var style in root.Elements("Style").Where(e => e.Attribute("id") != null))
                Styles[(string)style.Attribute("id")] = new KMLStyle(style);
            Items.AddRange(root.Elements().Where(e => e.Name == "Folder" || e.Name == "Placemark").Select(KMLBaseObject.Parse));
        }

        /// <summary>The style of the document with that id (as an object's styleUrl names it); null when it has none of it.</summary>
        public KMLStyle this[string styleId]
        {
            get
            {
                KMLStyle style;
                return styleId != null && Styles.TryGetValue(styleId, out style) ? style : null;
            }
        }

        /// <summary>The styles of the document's objects, by id.</summary>
        public Dictionary<string, KMLStyle> Styles { get; } = new Dictionary<string, KMLStyle>();

        /// <summary>Radius a point is drawn with when the document gives none.</summary>
        public int DefaultPointRadius { get; }

        /// <summary>Drops the styles no object of the file draws with.</summary>
        public void CleanupStyles()
        {
            var used = new HashSet<string>(Descendants(this).OfType<KMLGeoObject>().Select(o => o.StyleID).Where(id => id != null));
            foreach (var id in Styles.Keys.Where(id => !used.Contains(id)).ToList())
                Styles.Remove(id);
        }

        private static IEnumerable<KMLBaseObject> Descendants(KMLFolder folder)
        {
            foreach (var item in folder.Items)
            {
                yield return item;
                if (item is KMLFolder inner)
                    foreach (var nested in Descendants(inner))
                        yield return nested;
            }
        }

        /// <summary>The document: its name, styles and objects as they are now.</summary>
        public XDocument ToXDocument()
        {
            var document = new XElement("Document", new XElement("name", Name ?? string.Empty), Styles.Values.Select(style => style.ToXElement()), Items.Select(item => item.ToXElement()));
            foreach (var element in document.DescendantsAndSelf())
                element.Name = Kml + element.Name.LocalName;
            return new XDocument(new XElement(Kml + "kml", document));
        }
    }
}
