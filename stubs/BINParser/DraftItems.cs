// Plain stand-in for the maker's BINParser: the draft of a route kept in a device data file.
using System.Collections.Generic;

namespace BINParser
{
    public class DraftItems
    {
        public List<DeviceRecord> Items { get; } = new List<DeviceRecord>();
    }
}
