// Plain stand-in for the maker's ServerProtocol: an object of the user structure of the program's
// server (user, group, role, organisation ...), known by its name and kind.
namespace ServerProtocol.Structure
{
    public interface IUgoObject
    {
        string Name { get; }

        ObjectType Type { get; }
    }
}
