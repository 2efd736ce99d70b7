// Plain stand-in for the maker's ServerProtocol: opens sessions with the stand-in server (StandInServer).
using System;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version5;

namespace ServerProtocol.Universal.DataLoaders
{
    public class DataLoaderCreator : IDataLoaderCreator
    {
        private readonly IAccessTokenRepository _tokens;

        public DataLoaderCreator(IAccessTokenRepository tokens, object deviceCredentialsProvider = null)
        {
            _tokens = tokens;
        }

        public IDataLoader Create(Server server, IUserCredentials credentials, int timeout)
        {
            if (server == null || server.Address == null)
                throw new ArgumentNullException(nameof(server));
            if (credentials == null)
                throw new ArgumentNullException(nameof(credentials));
            return new StandInDataLoader((NetServerAddress)server.Address, credentials, _tokens);
        }
    }
}
