// Plain stand-in for the maker's ServerProtocol: an object of the user structure of the program's
// server (user, group or other object), named within its owner.
namespace ServerProtocol.Structure
{
    public class UgoObject : IUgoObject
    {
        public string Name { get; set; }

        /// <summary>Name of the object this one sits in; empty at the top.</summary>
        public string OwnerName { get; set; }

        public bool Enabled { get; set; }

        public ObjectType Type { get; set; }

        public string Domain { get; set; }
    }
}
