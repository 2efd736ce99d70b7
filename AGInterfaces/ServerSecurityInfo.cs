using System;

namespace AGInterfaces
{
    /// <summary>
    /// A role of the server's users; roles sort by name.
    /// </summary>
    [Serializable]
    public class ServerSecurityInfo : IComparable<ServerSecurityInfo>
    {
        public string roleName;
        public bool showSecurity;

        /// <summary>The rights come from the stored (offline) device list.</summary>
        public bool isOffline;

        /// <summary>The server gave the user a role of its own (not the default one).</summary>
        public bool isSecuritySupported;

        /// <summary>The server the rights come from.</summary>
        public AutoGRAPHShell.Modules.OnlineDeviceProvider.HostEndPoint host;

        public ServerSecurityInfo()
        {
        }

        public ServerSecurityInfo(bool isOffline, bool isSecuritySupported, bool showSecurity, string roleName,
            AutoGRAPHShell.Modules.OnlineDeviceProvider.HostEndPoint host)
        {
            this.isOffline = isOffline;
            this.isSecuritySupported = isSecuritySupported;
            this.showSecurity = showSecurity;
            this.roleName = roleName;
            this.host = host;
        }

        public int CompareTo(ServerSecurityInfo other)
        {
            return other == null ? 1 : string.Compare(roleName, other.roleName, StringComparison.Ordinal);
        }
    }
}
