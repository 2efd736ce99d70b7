// Plain stand-in for the maker's ServerProtocol: a server of the program, by the version of the protocol it speaks.
namespace ServerProtocol.Structure
{
    public abstract class Server
    {
        public NetServerAddress Address { get; set; }
    }
}
