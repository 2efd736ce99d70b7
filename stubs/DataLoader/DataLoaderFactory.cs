// Stand-in for the maker's DataLoader library: makes the client of a data server.
namespace DataLoader
{
    public static class DataLoaderFactory
    {
        /// <summary>A client of the server at host:port that logs in as login.</summary>
        public static IDataLoader Create(ServerVersion version, string host, int port, string login, string password, bool useCompression)
        {
            return new DataLoaderClient(version, host, port, login, password, useCompression);
        }
    }
}
