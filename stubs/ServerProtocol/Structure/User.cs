// Plain stand-in for the maker's ServerProtocol: a user of a server with the credentials the module signs in with.
using System;

namespace ServerProtocol.Structure
{
    [Serializable]
    public class User : IUser
    {
        public string Name { get; set; }

        public bool IsActive { get; set; }

        public IUserCredentials UserCredentials { get; set; }

        public object Clone() => CloneUser();

        public User CloneUser()
        {
            return (User)MemberwiseClone();
        }
    }
}
