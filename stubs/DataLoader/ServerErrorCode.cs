// Stand-in for the maker's DataLoader library: why a request to the program's data server failed.
namespace DataLoader
{
    public enum ServerErrorCode
    {
        Ok = 0,
        FailedAuthorize,
        SessionExpired,
        ConnectionError,
        UserIsRequired,
        SeverServerError = 9
    }
}
