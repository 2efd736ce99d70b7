// Plain stand-in for the maker's ServerProtocol: how a request about schemes ended on the program's server.
// The callers name the success OK, Ok and Success: the three are one value.
namespace ServerProtocol.Universal
{
    public enum SchemeAccessResult
    {
        OK,
        Ok = OK,
        Success = OK,
        AccessDenied,
        BusyNow,
        DatabaseError,
        UploadError
    }
}
