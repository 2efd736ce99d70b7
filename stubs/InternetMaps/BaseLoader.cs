// Stand-in for the maker's InternetMaps library: the internet map over a tile folder.
namespace InternetMaps
{
    public static class BaseLoader
    {
        public static IInternetMaps GetInternetMaps(string folder)
        {
            return new LocalTileMaps(folder);
        }
    }
}
