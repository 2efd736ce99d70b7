// Stand-in for the maker's GeoClasses library: how a route between two points is searched on a vector map.
namespace GeoClasses
{
    public class SettingsRouteVectorMap
    {
        /// <summary>The start and the end may fall on one graph node.</summary>
        public bool IsEnabledOneNode;
        public TypeModeRouteVectorMap typeModeRouteVectorMap = TypeModeRouteVectorMap.Distance;
    }
}
