// Plain stand-in for the maker's ServerProtocol: a request for one device's files (with the device's password).
namespace ServerProtocol.Universal.Requests
{
    public interface IDeviceRequest
    {
        int DeviceSerialNumber { get; }

        string DevicePassword { get; }
    }
}
