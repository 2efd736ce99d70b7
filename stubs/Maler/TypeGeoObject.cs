// Stand-in for the maker's Maler library (vector maps): the kind of figure a map layer holds.
namespace Maler
{
    public enum TypeGeoObject
    {
        Point,
        Line,
        Polyline,
        Polygon
    }
}
