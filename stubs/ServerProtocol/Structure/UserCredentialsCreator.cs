// Plain stand-in for the maker's ServerProtocol: makes the credentials a session signs in with.
using System;

namespace ServerProtocol.Structure
{
    public static class UserCredentialsCreator
    {
        /// <summary>
        /// Credentials of the Windows user the program runs as (winAuth) or of login/password.
        /// passwordIsHash: the password is given already hashed (kept as it is here).
        /// </summary>
        public static IUserCredentials CreateUserCredentials(bool winAuth, string login, string password, bool passwordIsHash)
        {
            if (winAuth)
                return new UserCredentials(true, Environment.UserName, null);
            return new UserCredentials(false, login, password);
        }
    }
}
