// Stand-in for the maker's TKCommon library: the routing services a licence key is kept for.
namespace TKCommon.GeoRouting
{
    public enum GRType
    {
        Google,
        Yandex
    }
}
