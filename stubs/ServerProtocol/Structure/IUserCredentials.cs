// Plain stand-in for the maker's ServerProtocol: who signs in on the program's server.
namespace ServerProtocol.Structure
{
    public interface IUserCredentials
    {
        /// <summary>Signs in as the Windows user the program runs as (Login/Password unused).</summary>
        bool WindowsAuthentication { get; }

        string Login { get; }

        string Password { get; }

        /// <summary>The login, under the name the device data loader reads it.</summary>
        string Username { get; }

        /// <summary>How the user signs in.</summary>
        AuthenticationType AuthenticationType { get; }
    }
}
