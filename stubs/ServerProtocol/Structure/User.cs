// Plain stand-in for the maker's ServerProtocol: a user of a server with the credentials the module signs in with.
using System;

namespace ServerProtocol.Structure
{
    [Serializable]
    public class User : IUser
    {
        /// <summary>The user's name: the login of the credentials the user signs in with.</summary>
        public string Name => UserCredentials?.Username;

        public bool IsActive { get; set; }

        public IUserCredentials UserCredentials { get; set; }

        public object Clone() => CloneUser();

        public User CloneUser()
        {
            return (User)MemberwiseClone();
        }
    }
}
