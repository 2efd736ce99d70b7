// Plain stand-in for the maker's ServerProtocol: a named value kept with an object of the user
// structure; an attribute inherited from above names the attribute it comes from as its parent.
namespace ServerProtocol.Structure
{
    public class ObjectAttribute
    {
        public string Name { get; set; }

        public string Value { get; set; }

        public ObjectAttribute Parent { get; set; }
    }
}
