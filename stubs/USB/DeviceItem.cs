// Stand-in for the maker's USB library: the identity of a device.
namespace USB
{
    public class DeviceItem
    {
        public DeviceItem(string serial)
        {
            Serial = serial;
        }

        /// <summary>Serial number of the device, as text.</summary>
        public string Serial { get; }
    }
}
