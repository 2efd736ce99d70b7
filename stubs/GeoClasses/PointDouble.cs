// Stand-in for the maker's GeoClasses library: a geographic point (degrees).
namespace GeoClasses
{
    /// <summary>A point on the map in geographic coordinates; the callers fill its fields by reference.</summary>
    public class PointDouble
    {
        public double Latitude;
        public double Longitude;
    }
}
