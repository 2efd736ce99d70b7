using ServerProtocol.Structure;

namespace RennoNo.UI.Module
{
    public sealed partial class ServerSettingsProvider
    {
        /// <summary>Adds the server at the end of the list (its users kept as Insert keeps them).</summary>
        public void Add(Server server)
        {
            RwLock.EnterWriteLock();
            try
            {
                StoreServerUsersUncommitted(server);
                _servers.Add(server);
            }
            finally
            {
                RwLock.ExitWriteLock();
            }
        }
    }
}
