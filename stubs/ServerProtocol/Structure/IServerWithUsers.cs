// Plain stand-in for the maker's ServerProtocol: a server whose users sign in each with their own credentials.
namespace ServerProtocol.Structure
{
    public interface IServerWithUsers : IServer
    {
    }
}
