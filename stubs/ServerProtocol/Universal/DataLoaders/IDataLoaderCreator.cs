// Plain stand-in for the maker's ServerProtocol: opens client sessions with the program's server.
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version5;

namespace ServerProtocol.Universal.DataLoaders
{
    public interface IDataLoaderCreator
    {
        /// <summary>A session with server as credentials; timeout in milliseconds.</summary>
        IDataLoader Create(Server server, IUserCredentials credentials, int timeout);
    }
}
