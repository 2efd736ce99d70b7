// Stand-in for the maker's DataLoader library: the client of the program's data server. The server
// is not rebuilt here, so the client reaches none: it keeps where it would connect and who it logs
// in as, holds no messages and marks none read.
namespace DataLoader
{
    public class DataLoaderClient : IDataLoader
    {
        public DataLoaderClient(ServerVersion version, string host, int port, string login, string password, bool useCompression)
        {
            Version = version;
            Host = host;
            Port = port;
            UserLogin = login;
            UseCompression = useCompression;
        }

        public ServerVersion Version { get; }
        public string Host { get; }
        public int Port { get; }
        public string UserLogin { get; }
        public bool UseCompression { get; }

        public ServerMessage[] GetUserMessages(string login)
        {
            return new ServerMessage[0];
        }

        public void MarkMessageRead(int messageId)
        {
        }
    }
}
