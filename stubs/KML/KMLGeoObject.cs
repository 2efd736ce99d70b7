// Stand-in for the maker's KML library: a geographic object of a KML document (point, line, polygon) that names its style by id and may carry the program's settings.
using System;
using System.Xml.Linq;

namespace KML
{
    [Serializable]
    public abstract class KMLGeoObject : KMLBaseObject
    {
        /// <summary>Id of the document style the object is drawn with (KMLStyle.ID); null when it has none.</summary>
        public string StyleID { get; set; }

        /// <summary>How the object's altitude is read; a track lies on the ground.</summary>
        public KMLAltitudeMode AltitudeMode { get; set; }

        protected KMLGeoObject()
        {
        }

        protected KMLGeoObject(Guid id, string name, KMLStyle style)
            : base(id, name)
        {
            StyleID = style?.ID;
        }

        /// <summary>A Placemark with the object's id, name and style reference (AgSettings are not written).</summary>
        protected XElement Placemark()
        {
            var element = Header("Placemark");
            if (!string.IsNullOrEmpty(StyleID))
                element.Add(new XElement("styleUrl", "#" + StyleID));
            return element;
        }
    }
}
