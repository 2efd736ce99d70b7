// Plain stand-in for the maker's ServerProtocol: an object of the user structure as the program's
// server lists it for the rights editor.
namespace ServerProtocol.Structure
{
    public class UgoObjectAdv : UgoObject
    {
    }
}
