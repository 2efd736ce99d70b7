// Plain stand-in for the maker's ServerProtocol: a server speaking the 4th version of the protocol.
namespace ServerProtocol.Structure.Version4
{
    public class ServerV4 : ServerWithUsers
    {
        public override ServerType Type => ServerType.Version4;
    }
}
