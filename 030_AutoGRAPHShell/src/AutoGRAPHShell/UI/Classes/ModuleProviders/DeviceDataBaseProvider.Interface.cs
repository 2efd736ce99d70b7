using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    // The interface's names for GetAccessedServer and GetAllAccessSource.
    public partial class DeviceDataBaseProvider
    {
        public Dictionary<HostEndPoint, ServerAuthenticateResult>[] GetAuthenticateResults()
        {
            return GetAccessedServer().ToArray();
        }

        public IDeviceAccessInfo[] GetDevAccessInfo()
        {
            return GetAllAccessSource();
        }
    }
}
