// Plain stand-in for the maker's ServerProtocol: a "server" that is a shared folder (its address an SMB path), no users.
using System;

namespace ServerProtocol.Structure
{
    [Serializable]
    public class ServerSmb : Server
    {
        public override ServerType Type => ServerType.Smb;
    }
}
