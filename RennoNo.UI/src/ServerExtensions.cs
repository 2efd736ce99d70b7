/*
 * Converts a server description from the protocol structures into connection settings. Each method
 * first pulls the host from the address: an IP/URL plus port for network addresses, or a path for
 * SMB shares. The server kind and credential type then decide the protocol version. ToHostSettings
 * produces one setting per active user, ToHostSetting builds one for the given credentials, and
 * ToHostEndPoint builds an endpoint for the online device provider.
 */
using AGInterfaces;
using AutoGRAPHShell.Modules;
using System.Collections.Generic;
using System.Linq;
using DEFS = ServerProtocol.Structure;
using DEFv4 = ServerProtocol.Structure.Version4;
using DEFv3 = ServerProtocol.Structure.Version3;
using ServerProtocol.Structure;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.WinExplorer;
using DevExpress.XtraGrid.Views.WinExplorer.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using ServerProtocol;

static class ServerExtensions
{
    public static IEnumerable<HostSetting> ToHostSettings(this DEFS.Server server)
    {
        // Port stays 0 for SMB addresses. Any other address type leaves both the host empty and
        // the port 0.
        const int PORT_OFF = default(int);
        string url = string.Empty;
        int port = PORT_OFF;
        switch (server.Address)
        {
            case NetServerAddress address:
                url = address.IpUrl;
                port = address.Port;
                break;
            case SmbServerAddress address:
                url = address.Path;
                break;
        };

        switch (server)
        {
            case ServerWithUsers wu:
                // Inactive users are dropped, so a server whose users are all inactive yields an
                // empty sequence. Version precedence: a ServerV4 is always v4. Otherwise
                // BasicUserCredentials give v4Internal, and any other credential type, or null,
                // gives v4Matlab. Login is null when a user's credentials are null.
                return wu.Users.Where(u => u.IsActive).Select(u => u.UserCredentials).Select(cr => new HostSetting
                {
                    Host = url,
                    Port = port,
                    Login = cr?.Username,
                    Password = (cr as BasicUserCredentials)?.Password,
                    Version = wu is DEFv4.ServerV4
                        ? ServerVersion.v4
                        : (cr as BasicUserCredentials) == null
                            ? ServerVersion.v4Matlab
                            : ServerVersion.v4Internal
                });
            // Servers without a user list produce exactly one setting with version v0 and no login
            // or password.
            default:
                return new HostSetting[] {
                    new HostSetting {
                        Host = url,
                        Port = port,
                        Version = ServerVersion.v0
                    }
                };
        }
    }

    /// <summary>
    /// Works like ToHostSettings for one caller-supplied credential set. No user list is consulted,
    /// so the user's active flag plays no part here.
    /// </summary>
    public static HostSetting ToHostSetting(this DEFS.Server server, DEFS.IUserCredentials credentials)
    {
        const int PORT_OFF = default(int);
        string url = string.Empty;
        int port = PORT_OFF;
        switch (server.Address)
        {
            case NetServerAddress address:
                url = address.IpUrl;
                port = address.Port;
                break;
            case SmbServerAddress address:
                url = address.Path;
                break;
        };

        switch (server)
        {
            case ServerWithUsers wu:
                // A null credentials argument on a non-v4 server falls through to v4Matlab, with
                // Login and Password left null.
                return new HostSetting
                {
                    Host = url,
                    Port = port,
                    Login = credentials?.Username,
                    Password = (credentials as BasicUserCredentials)?.Password,
                    Version = server is DEFv4.ServerV4
                      ? ServerVersion.v4
                      : credentials is BasicUserCredentials
                          ? ServerVersion.v4Internal
                          : ServerVersion.v4Matlab
                };
            default:
                return new HostSetting
                {
                    Host = url,
                    Port = port,
                    Version = ServerVersion.v0
                };
        }
    }

    /// <summary>
    /// An SMB server becomes a PlainEndPoint built from the server name and share path, and the
    /// name argument is not used. Every other address becomes a NamedEndPoint that carries the name
    /// argument.
    /// </summary>
    public static AutoGRAPHShell.Modules.OnlineDeviceProvider.HostEndPoint ToHostEndPoint(this DEFS.Server server, string name)
    {
        switch (server.Address)
        {
            case SmbServerAddress address:
                return new PlainEndPoint(server.Name, address.Path);
            default:
                string url = string.Empty;
                int port = default(int);
                // Only network addresses supply a host and port. Other non-SMB addresses produce
                // an endpoint with an empty host and port 0.
                switch (server.Address)
                {
                    case NetServerAddress address:
                        url = address.IpUrl;
                        port = address.Port;
                        break;
                };
                // The fourth argument is 1 only for ServerV3 servers and 0 otherwise.
                return new NamedEndPoint(server.Name, url, port, (server is DEFv3.ServerV3) ? 1 : 0, name);
        }
    }
}
