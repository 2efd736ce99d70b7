using System;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    /// <summary>
    /// Finds the server a device's data comes from among the provider's servers: the one whose host
    /// name is the device source's remote host (host names compare without case).
    /// </summary>
    internal sealed class HostMatcher
    {
        public string TargetHost;

        public bool MatchesTargetHost(HostSetting host)
        {
            return host != null && string.Equals(host.Host, TargetHost, StringComparison.OrdinalIgnoreCase);
        }
    }
}
