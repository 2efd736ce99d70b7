using System.Collections.Generic;

namespace AutoGRAPHShell.Modules.OnlineDeviceProvider
{
    /// <summary>
    /// Groups devices by the server they are read from (HostEndPoint's own equality).
    /// </summary>
    internal sealed class HostEndPointEqualityComparer : IEqualityComparer<HostEndPoint>
    {
        public bool Equals(HostEndPoint x, HostEndPoint y)
        {
            return x == null ? y == null : x.Equals(y);
        }

        public int GetHashCode(HostEndPoint obj)
        {
            return obj == null ? 0 : obj.GetHashCode();
        }
    }
}
