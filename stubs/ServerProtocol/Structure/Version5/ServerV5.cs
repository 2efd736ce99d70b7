// Plain stand-in for the maker's ServerProtocol: a server speaking the 5th version of the protocol.
namespace ServerProtocol.Structure.Version5
{
    public class ServerV5 : ServerWithUsers
    {
        public override ServerType Type => ServerType.Version5;
    }
}
