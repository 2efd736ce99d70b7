// Stand-in for the maker's DataLoader library: the protocol versions of the data server.
namespace DataLoader
{
    public enum ServerVersion
    {
        v2 = 0,
        v3 = 1
    }
}
