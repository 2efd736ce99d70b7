// Stand-in for the maker's Maler library (vector maps): what a route search minimises.
namespace Maler
{
    public enum TypeModeGetRoute
    {
        Distance,
        Time
    }
}
