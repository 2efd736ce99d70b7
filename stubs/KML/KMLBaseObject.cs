// Stand-in for the maker's KML library: base of the objects (points, lines, polygons) a KML file holds.
using System;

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

        protected KMLBaseObject()
        {
        }

        protected KMLBaseObject(Guid id, string name)
        {
            ID = id;
            Name = name;
        }
    }
}
