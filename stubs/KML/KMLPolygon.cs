// Stand-in for the maker's KML library: a polygon (outer ring in Points) with holes (inner rings).
using System;
using System.Collections.Generic;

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
    }
}
