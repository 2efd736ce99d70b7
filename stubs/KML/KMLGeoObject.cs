// Stand-in for the maker's KML library: a geographic object of a KML document (point, line, polygon) that names its style by id and may carry the program's settings.
using System;

namespace KML
{
    [Serializable]
    public abstract class KMLGeoObject : KMLBaseObject
    {
        /// <summary>Id of the document style the object is drawn with (KMLStyle.ID); null when it has none.</summary>
        public string StyleID { get; set; }

        /// <summary>Settings of the program kept with the object in the document; null when there are none.</summary>
        public object AgSettings { get; set; }

        protected KMLGeoObject()
        {
        }

        protected KMLGeoObject(Guid id, string name, KMLStyle style)
            : base(id, name)
        {
            StyleID = style?.ID;
        }
    }
}
