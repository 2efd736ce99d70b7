// Plain stand-in for the maker's ServerProtocol: a server of protocol version 3 (devices and their files; no users of its own).
using System;

namespace ServerProtocol.Structure.Version3
{
    [Serializable]
    public class ServerV3 : Server
    {
        public override ServerType Type => ServerType.Version3;
    }
}
