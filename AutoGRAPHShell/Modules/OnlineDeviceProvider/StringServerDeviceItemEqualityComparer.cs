using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHShell.Modules.OnlineDeviceProvider
{
    /// <summary>
    /// Compares a data folder and its devices with another: same folder (ignoring case) and the same
    /// devices in order.
    /// </summary>
    internal sealed class StringServerDeviceItemEqualityComparer : IEqualityComparer<KeyValuePair<string, ServerDeviceItem[]>>
    {
        private readonly ServerDeviceItemEqualityComparer items = new ServerDeviceItemEqualityComparer(false);

        public bool Equals(KeyValuePair<string, ServerDeviceItem[]> x, KeyValuePair<string, ServerDeviceItem[]> y)
        {
            return string.Equals(x.Key, y.Key, StringComparison.OrdinalIgnoreCase)
                && (x.Value ?? new ServerDeviceItem[0]).SequenceEqual(y.Value ?? new ServerDeviceItem[0], items);
        }

        public int GetHashCode(KeyValuePair<string, ServerDeviceItem[]> obj)
        {
            return obj.Key == null ? 0 : StringComparer.OrdinalIgnoreCase.GetHashCode(obj.Key);
        }
    }
}
