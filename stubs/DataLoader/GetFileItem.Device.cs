// Stand-in for the maker's DataLoader library: the device a file asked of the program's server belongs to, and where
// the file lies (the device's files are listed and fetched by serial).
namespace DataLoader
{
    public partial class GetFileItem
    {
        /// <summary>Serial number of the device the file comes from.</summary>
        public int DeviceID { get; set; }

        /// <summary>Where the file lies: on the server, still on the device, or among the device's incoming or outgoing files.</summary>
        public FileSource Source { get; set; }
    }
}
