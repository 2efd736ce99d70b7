// Plain stand-in for the maker's ServerProtocol: where a server is (a network address or a shared folder).
namespace ServerProtocol.Structure
{
    public interface IServerAddress
    {
    }
}
