// Plain stand-in for the maker's ServerProtocol: a device of a version 3 server, asked for with its password.
namespace ServerProtocol.Structure
{
    public class DeviceV3 : Device
    {
        public DeviceV3(int serialNumber, string password) : base(serialNumber)
        {
            Password = password;
        }
    }
}
