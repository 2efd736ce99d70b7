// Stand-in for the maker's DataLoader library: the messages a client leaves on the program's data server for its users.
// The server is ServerProtocol's stand-in (at its address setting), which keeps them (StandInUserMessages); any other
// server is not reached: the send fails.
using System.Threading.Tasks;
using ServerProtocol.Universal.DataLoaders;

namespace DataLoader
{
    public static class UserMessages
    {
        /// <summary>Leaves the message on the loader's server for each of the users (logins), to be shown to them.</summary>
        public static Task SendUserMessageAsync(this IDataLoader loader, string[] logins, ServerMessage message)
        {
            var source = new TaskCompletionSource<bool>();
            if (StandInServer.IsAt(loader.Host) && !string.IsNullOrEmpty(loader.UserLogin))
            {
                StandInUserMessages.Leave(logins, message.Text, message.Important, message.Modal, message.Duration);
                source.SetResult(true);
            }
            else
                source.SetException(new DataLoaderException(ServerErrorCode.ConnectionError, "The server " + loader.Host + ":" + loader.Port + " is not reachable."));
            return source.Task;
        }
    }
}
