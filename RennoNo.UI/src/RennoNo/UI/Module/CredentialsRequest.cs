using ServerProtocol.Structure;
using ServerProtocol.Universal;

namespace RennoNo.UI.Module
{
    /// <summary>
    /// A request for (or the answer with) a user's credentials for a server, with the error the last sign-in gave.
    /// </summary>
    public class CredentialsRequest
    {
        public CredentialsRequest(ServerWithUsers server, IUserCredentials userCredentials, ServerErrorCode errorCode = default(ServerErrorCode))
        {
            Server = server;
            UserCredentials = userCredentials;
            ErrorCode = errorCode;
        }

        public ServerWithUsers Server { get; }

        public IUserCredentials UserCredentials { get; }

        public ServerErrorCode ErrorCode { get; }
    }
}
