// Stand-in for the maker's KML library: an object drawn through a list of points (line, polygon).
using System;
using System.Collections.Generic;
using System.Linq;

namespace KML
{
    [Serializable]
    public abstract class KMLMultipointObject : KMLGeoObject
    {
        public List<KMLSinglePoint> Points { get; set; } = new List<KMLSinglePoint>();

        public KMLStyle Style { get; set; }

        protected KMLMultipointObject()
        {
        }

        protected KMLMultipointObject(Guid id, string name, KMLStyle style, IEnumerable<KMLSinglePoint> points)
            : base(id, name, style)
        {
            Style = style;
            Points = points?.ToList() ?? new List<KMLSinglePoint>();
        }
    }
}
