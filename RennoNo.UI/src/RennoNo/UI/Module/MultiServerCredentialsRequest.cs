using System.Collections.Generic;
using ServerProtocol.Structure;

namespace RennoNo.UI.Module
{
    /// <summary>
    /// A request for a user's credentials on one of several servers (the user picks the server).
    /// </summary>
    public class MultiServerCredentialsRequest
    {
        public MultiServerCredentialsRequest(IEnumerable<ServerWithUsers> servers)
        {
            Servers = new List<ServerWithUsers>(servers);
        }

        public List<ServerWithUsers> Servers { get; }
    }
}
