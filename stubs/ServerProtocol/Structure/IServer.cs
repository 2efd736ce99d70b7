// Plain stand-in for the maker's ServerProtocol: a server as the module's server list shows it.
using ServerProtocol.Universal;

namespace ServerProtocol.Structure
{
    public interface IServer
    {
        string Name { get; set; }

        IServerAddress Address { get; set; }

        ServerType Type { get; }

        AuthenticationType SupportedAuthenticationTypes { get; }

        bool SupportRoles { get; }

        bool IsActive { get; set; }

        ServerErrorCode LastErrorCode { get; set; }
    }
}
