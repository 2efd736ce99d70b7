// Plain stand-in for the maker's ServerProtocol: a device the program's server keeps, by its serial number.
namespace ServerProtocol.Structure
{
    public class Device
    {
        public int SerialNumber { get; set; }
    }
}
