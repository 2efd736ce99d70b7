// Plain stand-in for the maker's ServerProtocol: whether a user may replace another in a server's user list.
using System.Linq;

namespace ServerProtocol.Structure
{
    public static class ServerWithUsersExtensions
    {
        /// <summary>
        /// UserExists when another user of the server (not the one replaced) signs in under the new user's login.
        /// </summary>
        public static ReplacingItemError CanReplace(this IServerWithUsers server, IUser oldUser, IUser newUser)
        {
            var users = (server as ServerWithUsers)?.Users;
            if (users == null || newUser?.UserCredentials == null)
                return ReplacingItemError.None;
            bool taken = users.Any(u => !ReferenceEquals(u, oldUser) && u.UserCredentials != null
                && u.UserCredentials.WindowsAuthentication == newUser.UserCredentials.WindowsAuthentication
                && string.Equals(u.UserCredentials.Username, newUser.UserCredentials.Username, System.StringComparison.OrdinalIgnoreCase));
            return taken ? ReplacingItemError.UserExists : ReplacingItemError.None;
        }
    }
}
