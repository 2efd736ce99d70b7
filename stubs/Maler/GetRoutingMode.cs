// Stand-in for the maker's Maler library (vector maps): what a routing graph's edges weigh: length or travel time.
namespace Maler
{
    public enum GetRoutingMode
    {
        Distance,
        Time
    }
}
