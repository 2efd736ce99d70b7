// Stand-in for the maker's GeoClasses library: the projection a map is drawn in.
namespace GeoClasses
{
    public enum MapProjection
    {
        WGS84
    }
}
