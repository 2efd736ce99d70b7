// Plain stand-in for the maker's ServerProtocol: the state a right is given on the program's server
// (0 denies it, which the rights resolvers rely on).
namespace ServerProtocol.Universal
{
    public enum RightState
    {
        Deny = 0,
        Allow = 1,
        Granted = Allow
    }
}
