/*
 * Declares server queries: the configured hosts, their loaders, the servers picked from device
 * nodes, and the authentication results keyed by host endpoint.
 */
using System.Collections.Generic;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;

namespace AGInterfaces.UI
{
    public interface IServerInfo
    {
        IEnumerable<HostSetting> GetServers();

        IEnumerable<IServerLoader> GetLoaders();

        GetServersFromNodesResult GetServersFromNodes(IEnumerable<GroupOrElementInfo> deviceNodes, GetModuleSettings getMySettings = null);

        Dictionary<HostEndPoint, ServerAuthenticateResult> GetAuthenticateResults();
    }
}
