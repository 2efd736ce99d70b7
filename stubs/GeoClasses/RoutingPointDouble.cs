// Stand-in for the maker's GeoClasses library: a point of a computed route.
namespace GeoClasses
{
    public class RoutingPointDouble : PointDouble
    {
    }
}
