// Stand-in for the maker's USB library: the FTDI adapter driver. No driver for it exists on this
// machine, so it never finds a device.
namespace USBDevices
{
    public class USBDeviceFTDI : USBDevice
    {
        public override bool TryOpen(out USB.DeviceInfo device)
        {
            device = null;
            return false;
        }

        public override byte[] ReadPage(int page)
        {
            throw new System.IO.IOException("No device is open");
        }

        public override void Erase()
        {
            throw new System.IO.IOException("No device is open");
        }

        public override void Close()
        {
        }
    }
}
