// Stand-in for the maker's KML library: a KML document (geofence maps). It keeps the document it
// was read from and writes it back; the objects of the document are listed in Items.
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
        private readonly XDocument source;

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
            source = document;
            DefaultPointRadius = defaultPointRadius;
            ID = Guid.NewGuid();
            var nameElement = document?.Descendants().FirstOrDefault(e => e.Name.LocalName == "Document")?
                .Elements().FirstOrDefault(e => e.Name.LocalName == "name");
            Name = nameElement?.Value ?? fallbackName;
        }

        /// <summary>The style of the document with that id (as an object's styleUrl names it); null when it has none of it.</summary>
        public KMLStyle this[string styleId]
        {
            get
            {
                if (string.IsNullOrEmpty(styleId) || source == null)
                    return null;
                var element = source.Descendants().FirstOrDefault(e => e.Name.LocalName == "Style" && (string)e.Attribute("id") == styleId);
                return element == null ? null : new KMLStyle(element);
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

        /// <summary>The document: the one read, or a new one holding the name.</summary>
        public XDocument ToXDocument()
        {
            if (source != null)
                return new XDocument(source);
            return new XDocument(new XElement(Kml + "kml", new XElement(Kml + "Document", new XElement(Kml + "name", Name ?? string.Empty))));
        }
    }
}
