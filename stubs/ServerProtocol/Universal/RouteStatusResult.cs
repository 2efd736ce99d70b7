// Plain stand-in for the maker's ServerProtocol: the answer to switching a device's route.
namespace ServerProtocol.Universal
{
    public enum RouteStatusResult
    {
        Success,
        Failed
    }
}
