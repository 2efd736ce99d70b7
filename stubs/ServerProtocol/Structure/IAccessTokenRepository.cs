// Plain stand-in for the maker's ServerProtocol: keeps the access tokens the program's server hands
// out on sign-in, one per server and login, so later sessions of the run reuse them.
namespace ServerProtocol.Structure
{
    public interface IAccessTokenRepository
    {
        /// <summary>The token kept for login on server, or null.</summary>
        string Get(string server, string login);

        void Set(string server, string login, string token);
    }
}
