// Stand-in for the maker's USB library: the port driver a reader talks through.
namespace USBDevices
{
    /// <summary>
    /// A kind of USB adapter. TryOpen looks for a device on it; the pages of its memory are then read
    /// one by one and may be erased.
    /// </summary>
    public abstract class USBDevice
    {
        public abstract bool TryOpen(out USB.DeviceInfo device);

        public abstract byte[] ReadPage(int page);

        public abstract void Erase();

        public abstract void Close();
    }
}
