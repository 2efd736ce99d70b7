// Plain stand-in for the maker's ServerProtocol: how a user signs in on a server (flags).
namespace ServerProtocol.Structure
{
    [System.Flags]
    public enum AuthenticationType
    {
        None = 0,
        Basic = 1,
        WinAuthentication = 2
    }
}
