using System.Collections.Generic;
using System.Linq;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;

namespace AGInterfaces
{
    /// <summary>
    /// The devices a user may reach through the device servers: the serial numbers each server
    /// allows, the error code of each server that refused, and the access server sign-in.
    /// </summary>
    public class ServerDeviceAccessInfo : IDeviceAccessInfo
    {
        private readonly Dictionary<HostEndPoint, HashSet<int>> hostDevices;

        public ServerDeviceAccessInfo(Dictionary<HostEndPoint, HashSet<int>> hostDevices, Dictionary<HostEndPoint, int> hostErrors, ISCAccessInfo accessInfo)
        {
            this.hostDevices = hostDevices ?? new Dictionary<HostEndPoint, HashSet<int>>();
            HostErrors = hostErrors ?? new Dictionary<HostEndPoint, int>();
            AccessInfo = accessInfo;
        }

        public Dictionary<HostEndPoint, int> HostErrors { get; }

        public ISCAccessInfo AccessInfo { get; }

        /// <summary>The allowed serial numbers by the server that allows them.</summary>
        public Dictionary<HostEndPoint, HashSet<int>> GetDeviceList()
        {
            return hostDevices;
        }

        public bool IsDeviceAllowed(int serialNo)
        {
            return hostDevices.Values.Any(serials => serials.Contains(serialNo));
        }
    }
}
