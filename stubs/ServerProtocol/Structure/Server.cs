// Plain stand-in for the maker's ServerProtocol: a server of the program, by the version of the protocol it speaks,
// with its name, address and the state the module keeps for it.
using System;
using ServerProtocol.Universal;

namespace ServerProtocol.Structure
{
    [Serializable]
    public abstract class Server : IServer, ICloneable
    {
        public IServerAddress Address { get; set; }

        public string Name { get; set; }

        public virtual ServerType Type => ServerType.Unknown;

        public virtual AuthenticationType SupportedAuthenticationTypes => AuthenticationType.Basic;

        public virtual bool SupportRoles => false;

        public bool IsActive { get; set; } = true;

        public ServerErrorCode LastErrorCode { get; set; }

        public virtual object Clone()
        {
            return MemberwiseClone();
        }
    }
}
