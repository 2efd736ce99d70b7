// Plain stand-in for the maker's ServerProtocol: a user of a server, as the module's server list shows it.
namespace ServerProtocol.Structure
{
    public interface IUser
    {
        string Name { get; }

        bool IsActive { get; set; }

        IUserCredentials UserCredentials { get; set; }
    }
}
