// Stand-in for the maker's Maler library (vector maps): a map's road graph built for routing.
namespace Maler
{
    public class Graph
    {
        /// <summary>Whether the edges weigh travel time or length.</summary>
        public GetRoutingMode FlagTimePath;
    }
}
