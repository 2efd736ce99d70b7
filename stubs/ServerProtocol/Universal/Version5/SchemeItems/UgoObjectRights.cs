// Plain stand-in for the maker's ServerProtocol: the rights one object of the user structure holds
// on a scheme or a section.
using System.Collections.Generic;
using ServerProtocol.Structure;

namespace ServerProtocol.Universal.Version5.SchemeItems
{
    public class UgoObjectRights
    {
        public UgoObjectRights()
        {
        }

        public UgoObjectRights(IUgoObject obj)
        {
            Name = obj.Name;
            Type = obj.Type;
        }

        public string Name { get; set; }

        public ObjectType Type { get; set; }

        public List<UserRight> Rights { get; set; } = new List<UserRight>();
    }
}
