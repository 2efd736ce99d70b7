// Plain stand-in for the maker's ServerProtocol: the rights the objects of the user structure hold on
// one scheme and on its sections.
using System;
using System.Collections.Generic;

namespace ServerProtocol.Universal.Version5.SchemeItems
{
    public class SchemeUserRightsCollection
    {
        public Guid Id { get; set; }

        public List<UgoObjectRights> UserRights { get; set; } = new List<UgoObjectRights>();

        public List<SectionRights> SectionRightsList { get; set; } = new List<SectionRights>();
    }
}
