// Stand-in for the maker's DataLoader library: the client of the program's data server as the code sees it.
namespace DataLoader
{
    public interface IDataLoader
    {
        /// <summary>Host name or address of the server.</summary>
        string Host { get; }

        /// <summary>The login the client uses on the server.</summary>
        string UserLogin { get; }

        /// <summary>The unread messages the server holds for login.</summary>
        ServerMessage[] GetUserMessages(string login);

        /// <summary>Tells the server the user has seen the message.</summary>
        void MarkMessageRead(int messageId);
    }
}
