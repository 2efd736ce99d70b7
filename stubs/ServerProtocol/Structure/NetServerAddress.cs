// Plain stand-in for the maker's ServerProtocol: where the program's server is reached (host and TCP port).
namespace ServerProtocol.Structure
{
    public class NetServerAddress
    {
        public NetServerAddress(string host, int port)
        {
            Host = host;
            Port = port;
        }

        public string Host { get; }

        public int Port { get; }

        public override string ToString()
        {
            return Host + ":" + Port;
        }
    }
}
