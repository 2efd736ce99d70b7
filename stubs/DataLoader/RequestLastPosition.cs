// Stand-in for the maker's DataLoader library: asks the program's server for the last position of a device.
namespace DataLoader
{
    public class RequestLastPosition
    {
        public int Serial { get; set; }
    }
}
