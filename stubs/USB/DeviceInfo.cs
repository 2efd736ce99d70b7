// Stand-in for the maker's USB library: what a reader knows of the device plugged in.
namespace USB
{
    /// <summary>A device found on a USB port: its identity and how many memory pages hold data.</summary>
    public class DeviceInfo
    {
        public DeviceInfo(DeviceItem item, int pagesFilled, bool isSBIN)
        {
            Item = item;
            PagesFilled = pagesFilled;
            IsSBIN = isSBIN;
        }

        public DeviceItem Item { get; }

        /// <summary>Number of memory pages that hold data; a download reads pages 0 .. PagesFilled-1.</summary>
        public int PagesFilled { get; }

        /// <summary>True when the memory holds data in the SBIN format rather than the BIN one.</summary>
        public bool IsSBIN { get; }
    }
}
