// Plain stand-in for the maker's ServerProtocol: the sections and files of a scheme as the program's
// server lists them.
using System;
using System.Collections.Generic;

namespace ServerProtocol.Universal.Version5.SchemeItems
{
    public class SchemeStructure
    {
        public Guid Id { get; set; }

        public List<SchemeSection> Sections { get; set; } = new List<SchemeSection>();

        public List<SchemeFile> Files { get; set; } = new List<SchemeFile>();
    }
}
