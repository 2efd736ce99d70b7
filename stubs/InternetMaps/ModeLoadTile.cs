// Stand-in for the maker's InternetMaps library: where a tile layer takes its tiles from.
namespace InternetMaps
{
    public enum ModeLoadTile
    {
        None,
        Basic,
        OnlyCached
    }
}
