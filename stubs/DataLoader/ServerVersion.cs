// Stand-in for the maker's DataLoader library: the protocol versions of the data server.
namespace DataLoader
{
    public enum ServerVersion
    {
        v2 = 0,
        v3 = 1,
        AutoGRAPH = 2,
        v5 = 3,
        /// <summary>The newest protocol the client speaks.</summary>
        Current = v5,
        Version5 = v5
    }
}
