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

        /// <summary>The role the server gives the user (null or empty: the default role).</summary>
        public string RoleName { get; set; }

        /// <summary>Whether the user may see the security settings of the devices.</summary>
        public bool ShowSecurityTab { get; set; }

        /// <summary>Whether the server knows roles.</summary>
        public bool SupportRoles { get; set; }

        /// <summary>The answer came from the stored (offline) device list, not from the server.</summary>
        public bool IsOffline => FromCache;

        public ServerAuthenticateResult(bool authRequired, int errorCode, string message)
        {
            AuthRequired = authRequired;
            ErrorCode = errorCode;
            Message = message;
        }

        public ServerAuthenticateResult(bool authRequired, IEnumerable<int> items, bool fromCache)
        {
            AuthRequired = authRequired;
            Items = items == null ? null : new HashSet<int>(items);
            FromCache = fromCache;
        }
    }
}
