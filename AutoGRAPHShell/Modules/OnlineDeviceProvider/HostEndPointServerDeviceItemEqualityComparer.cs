using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHShell.Modules.OnlineDeviceProvider
{
    /// <summary>
    /// Compares a server and its devices with another: same end point and the same devices in order.
    /// </summary>
    internal sealed class HostEndPointServerDeviceItemEqualityComparer : IEqualityComparer<KeyValuePair<HostEndPoint, ServerDeviceItem[]>>
    {
        private readonly ServerDeviceItemEqualityComparer items = new ServerDeviceItemEqualityComparer(false);

        public bool Equals(KeyValuePair<HostEndPoint, ServerDeviceItem[]> x, KeyValuePair<HostEndPoint, ServerDeviceItem[]> y)
        {
            return Equals(x.Key, y.Key) && (x.Value ?? new ServerDeviceItem[0]).SequenceEqual(y.Value ?? new ServerDeviceItem[0], items);
        }

        public int GetHashCode(KeyValuePair<HostEndPoint, ServerDeviceItem[]> obj)
        {
            return obj.Key == null ? 0 : obj.Key.GetHashCode();
        }
    }
}
