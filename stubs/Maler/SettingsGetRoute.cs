// Stand-in for the maker's Maler library (vector maps): how a route is searched on the road graph.
namespace Maler
{
    public class SettingsGetRoute
    {
        /// <summary>The start and the end may fall on one graph node.</summary>
        public bool IsEnabledOneNode;
        public TypeModeGetRoute typeModeGetRoute = TypeModeGetRoute.Distance;
    }
}
