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
        Version5 = v5,
        /// <summary>The older protocols and server kinds a host end point may name.</summary>
        Version1 = 4,
        Version3 = 5,
        Version30 = 6,
        Local = 7,
        BigP = 8,
        V17 = 9,
        ASGE = 10,
        /// <summary>The newest protocol, as the messaging with driver displays names it.</summary>
        Version43 = Current,
        OLD = v2
    }
}
