// Stand-in for the maker's Maler library (vector maps): one object taken out of a vector map (name and points in degrees).
using GeoClasses;

namespace Maler
{
    public class ExtractGeoObject
    {
        public string name;
        public PointDouble[] points = new PointDouble[0];
        /// <summary>The rings cut out of a polygon.</summary>
        public System.Collections.Generic.List<PointDouble[]> internalGeoObject = new System.Collections.Generic.List<PointDouble[]>();
    }
}
