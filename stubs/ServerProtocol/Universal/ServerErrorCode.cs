// Plain stand-in for the maker's ServerProtocol: the answers of the program's server to a sign-in.
namespace ServerProtocol.Universal
{
    public enum ServerErrorCode
    {
        Authorized,
        Unauthorized,
        AppNotRegistered,
        NetworkError,
        AccessDenied,
        ServerIsBeingUpdated,
        /// <summary>The login or password was refused (the name the module asks it under).</summary>
        InvalidPassword = Unauthorized,
        InvalidCredentials = Unauthorized,
        AuthenticationFailed = Unauthorized,
        Ok = Authorized,
        CannotConnect = NetworkError
    }
}
