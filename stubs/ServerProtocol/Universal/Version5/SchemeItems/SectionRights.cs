// Plain stand-in for the maker's ServerProtocol: the rights the objects of the user structure hold on
// one section of a scheme.
using System;
using System.Collections.Generic;

namespace ServerProtocol.Universal.Version5.SchemeItems
{
    public class SectionRights
    {
        public Guid Id { get; set; }

        public List<UgoObjectRights> UserRights { get; set; } = new List<UgoObjectRights>();
    }
}
