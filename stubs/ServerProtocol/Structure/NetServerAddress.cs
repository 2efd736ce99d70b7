// Plain stand-in for the maker's ServerProtocol: where the program's server is reached (host and TCP port; kept through
// the serializer, as a scheme keeps its servers).
namespace ServerProtocol.Structure
{
    public class NetServerAddress : IServerAddress
    {
        public NetServerAddress(string host, int port)
        {
            Host = host;
            Port = port;
        }

        public string Host { get; set; }

        public int Port { get; set; }

        /// <summary>The host, as the module's server list names it.</summary>
        public string IpUrl => Host;

        public override string ToString()
        {
            return Host + ":" + Port;
        }
    }
}
