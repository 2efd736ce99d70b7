// Stand-in for the maker's DataLoader library: a device's file on the program's server that a request names (by the
// device's serial and where the file lies).
namespace DataLoader
{
    public partial class RequestDeleteFile
    {
        /// <summary>The listed file.</summary>
        public RequestDeleteFile(ResponseFileItem item)
            : this(item.DeviceID, item.FileName, item.Source)
        {
        }

        public RequestDeleteFile(int deviceId, string fileName, FileSource source)
            : this(fileName)
        {
            DeviceID = deviceId;
            Source = source;
        }

        /// <summary>Serial number of the device whose file it is.</summary>
        public int DeviceID { get; set; }

        /// <summary>Where the file lies.</summary>
        public FileSource Source { get; set; }
    }
}
