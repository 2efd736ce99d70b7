// Plain stand-in for the maker's ServerProtocol: where a device's photos are asked from.
namespace ServerProtocol.Universal.Requests
{
    public enum PhotoSource
    {
        AutoGRAPH
    }
}
