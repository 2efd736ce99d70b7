// Plain stand-in for the maker's ServerProtocol: a session with the stand-in server (StandInServer).
// Any other address is not reached (NetworkError).
using System;
using System.Collections.Generic;
using ServerProtocol.Structure;
using Socks;

namespace ServerProtocol.Universal.DataLoaders
{
    internal class StandInDataLoader : IDataLoader, ISchemeLoader
    {
        private readonly NetServerAddress _address;
        private readonly IUserCredentials _credentials;
        private readonly IAccessTokenRepository _tokens;

        public StandInDataLoader(NetServerAddress address, IUserCredentials credentials, IAccessTokenRepository tokens)
        {
            _address = address;
            _credentials = credentials;
            _tokens = tokens;
        }

        public IProxyClient ProxyClient { get; set; }

        public string Host => _address.Host;

        public string Username => _credentials.Login;

        private bool Authorized => _tokens != null && _tokens.Get(_address.ToString(), Username) != null;

        public ServerErrorCode Authorization()
        {
            if (!StandInServer.IsAt(_address.Host))
                return ServerErrorCode.NetworkError;
            if (string.IsNullOrEmpty(Username))
                return ServerErrorCode.Unauthorized;
            _tokens?.Set(_address.ToString(), Username, Guid.NewGuid().ToString("N"));
            return ServerErrorCode.Authorized;
        }

        public ISchemeLoader GetSchemeLoader()
        {
            return this;
        }

        public SchemeListResult GetSchemeList(string filter)
        {
            if (!StandInServer.IsAt(_address.Host) || !Authorized && Authorization() != ServerErrorCode.Authorized)
                return new SchemeListResult(SchemeAccessResult.AccessDenied, null);
            return new SchemeListResult(SchemeAccessResult.OK, new List<SchemeInfo>());
        }
    }
}
