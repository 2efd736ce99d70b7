// Plain stand-in for the maker's ServerProtocol: the access tokens of this run, kept in memory.
using System;
using System.Collections.Generic;

namespace ServerProtocol.Structure
{
    public class AccessTokenRepository : IAccessTokenRepository
    {
        private readonly Dictionary<string, string> _tokens = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private readonly object _lock = new object();

        public string Get(string server, string login)
        {
            lock (_lock)
            {
                string token;
                return _tokens.TryGetValue(Key(server, login), out token) ? token : null;
            }
        }

        public void Set(string server, string login, string token)
        {
            lock (_lock)
            {
                if (token == null)
                    _tokens.Remove(Key(server, login));
                else
                    _tokens[Key(server, login)] = token;
            }
        }

        private static string Key(string server, string login)
        {
            return server + "|" + login;
        }
    }
}
