using System.Collections.Generic;

namespace AGInterfaces
{
    /// <summary>
    /// Outcome of logging in to a server: on failure the error code and message, on success the
    /// serial numbers of the devices the user may see.
    /// </summary>
    public class ServerAuthenticateResult
    {
        public bool AuthRequired { get; }
        public int ErrorCode { get; }
        public string Message { get; }
        public HashSet<int> Items { get; }
        public bool FromCache { get; }

        public ServerAuthenticateResult(bool authRequired, int errorCode, string message)
        {
            AuthRequired = authRequired;
            ErrorCode = errorCode;
            Message = message;
        }

        public ServerAuthenticateResult(bool authRequired, HashSet<int> items, bool fromCache)
        {
            AuthRequired = authRequired;
            Items = items;
            FromCache = fromCache;
        }
    }
}
