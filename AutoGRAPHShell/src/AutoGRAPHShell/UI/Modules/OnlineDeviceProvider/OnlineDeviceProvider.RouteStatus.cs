using System;
using System.Linq;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using DataLoader;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class OnlineDeviceProvider
    {
        /// <summary>
        /// Sends the route status to the device through the server its data comes from, as
        /// PhotoMakeRequest sends a photo request.
        /// </summary>
        public void SetRouteStatus(AGInterfaces.UI.IAutoGRAPHShell shellProvider, Guid deviceGuid, int Status)
        {
            HostMatcher hostMatcher = new HostMatcher();
            hostMatcher.TargetHost = GetRemoteHostName(deviceGuid);
            HostSetting hostSetting = GetServers().FirstOrDefault(hostMatcher.MatchesTargetHost);
            int? serial = autoGraphShell.GetSerialNumber(deviceGuid);
            if (hostSetting == null || !serial.HasValue)
                return;
            IDataLoader dataLoader = ((AGInterfaces.UI.IAutoGRAPHShell)autoGraphShell).ProxyProvider.AttachProxy(DataLoaderFactory.Create(ProtocolResolver.ToLoaderVersion(hostSetting.Version), hostSetting.Host, hostSetting.Port, hostSetting.Login, hostSetting.Password, false), ProxyTarget.Server);
            dataLoader?.SetRouteStatusAsync(serial.Value, Status);
        }
    }
}
