// Plain stand-in for the maker's ServerProtocol: a server whose users sign in each with their own credentials.
using System;
using System.Collections.Generic;
using System.Linq;

namespace ServerProtocol.Structure
{
    [Serializable]
    public abstract class ServerWithUsers : Server, IServerWithUsers
    {
        /// <summary>Left out of the serializer: a scheme keeps its servers, the data loader's password store their users (by address).</summary>
        [Polenter.Serialization.ExcludeFromSerialization]
        public List<User> Users { get; set; } = new List<User>();

        public override object Clone()
        {
            var clone = (ServerWithUsers)base.Clone();
            clone.Users = Users.Select(u => u.CloneUser()).ToList();
            return clone;
        }
    }
}
