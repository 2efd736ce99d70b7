// Plain stand-in for the maker's ServerProtocol: a file item of a scheme kept on the program's server.
using System;

namespace ServerProtocol.Universal.Version5.SchemeItems
{
    public class SchemeFile : SchemeItem
    {
        public SchemeFile()
        {
        }

        public SchemeFile(Guid parentId, Guid id, byte[] content)
            : base(parentId, id, content)
        {
        }
    }
}
