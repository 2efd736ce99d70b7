// Plain stand-in for the maker's ServerProtocol: a device of a server as the module's explorer lists it.
namespace ServerProtocol.Structure
{
    public interface IDevice
    {
        int SerialNumber { get; }
    }
}
