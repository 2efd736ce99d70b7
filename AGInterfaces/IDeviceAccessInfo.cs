using System.Collections.Generic;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;

namespace AGInterfaces
{
    /// <summary>
    /// Which devices the user may reach.
    /// </summary>
    public interface IDeviceAccessInfo
    {
        /// <summary>
        /// Serial numbers of the devices the user may reach, by the server that allows them.
        /// </summary>
        Dictionary<HostEndPoint, HashSet<int>> GetDeviceList();

        bool IsDeviceAllowed(int serialNo);
    }
}
