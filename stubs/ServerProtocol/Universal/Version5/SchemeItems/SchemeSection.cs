// Plain stand-in for the maker's ServerProtocol: a section (group of items) of a scheme kept on the
// program's server.
using System;

namespace ServerProtocol.Universal.Version5.SchemeItems
{
    public class SchemeSection : SchemeItem
    {
        public string Name { get; set; }

        public SchemeSection()
        {
        }

        public SchemeSection(Guid parentId, Guid id, string name, SectionType sectionType, byte[] content)
            : base(parentId, id, content)
        {
            Name = name;
            SectionType = sectionType;
        }
    }
}
