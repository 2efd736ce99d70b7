// Stand-in for the maker's GeoClasses library: what a route search on a vector map minimises.
namespace GeoClasses
{
    public enum TypeModeRouteVectorMap
    {
        Distance,
        DistanceWithCoefferens,
        Time
    }
}
