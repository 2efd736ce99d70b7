// Stand-in for the maker's DataLoader library: what is asked of a file on the program's data server.
namespace DataLoader
{
    public enum DataQueryType
    {
        /// <summary>Only the header of the file.</summary>
        Header,
        /// <summary>The device's data from the last file the client holds on.</summary>
        Data
    }
}
