// Stand-in for the maker's InternetMaps library: the kinds of internet map a tile layer shows.
namespace InternetMaps
{
    public enum InternetMapType
    {
        RoadMap,
        BingMap,
        MapBoxImageCloud,
        MapBoxImageCloud100
    }
}
