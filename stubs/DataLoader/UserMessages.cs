// Stand-in for the maker's DataLoader library: the messages a client leaves on the program's data server for its users.
// The server is not rebuilt here: a send fails as every request of the client does, the server not reachable.
using System.Threading.Tasks;

namespace DataLoader
{
    public static class UserMessages
    {
        /// <summary>Leaves the message on the loader's server for each of the users (logins), to be shown to them.</summary>
        public static Task SendUserMessageAsync(this IDataLoader loader, string[] logins, ServerMessage message)
        {
            var source = new TaskCompletionSource<bool>();
            source.SetException(new DataLoaderException(ServerErrorCode.ConnectionError, "The server " + loader.Host + ":" + loader.Port + " is not reachable."));
            return source.Task;
        }
    }
}
