// Plain stand-in for the maker's ServerProtocol: a group an object of the user structure belongs to,
// as the program's server lists it.
namespace ServerProtocol.Structure
{
    public class UgoObjectInherited
    {
        public string Name { get; set; }

        public ObjectType Type { get; set; }
    }
}
