// Plain stand-in for the maker's BINParser: a record of the analog inputs' values and the device's supply voltage.
namespace BINParser
{
    public class DeviceAnalogRecord : DeviceRecord
    {
        public DeviceRecordValue[] Values { get; set; } = new DeviceRecordValue[0];

        /// <summary>The device's own supply voltage as read; null when the record has none.</summary>
        public double? InternalVoltageRaw { get; set; }
    }
}
