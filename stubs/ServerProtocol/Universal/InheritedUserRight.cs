// Plain stand-in for the maker's ServerProtocol: a right of an object of the user structure; one the
// object takes from a group or owner above it names that holder's right as its parent.
namespace ServerProtocol.Universal
{
    public class InheritedUserRight : UserRight
    {
        public InheritedUserRight Parent { get; set; }
    }
}
