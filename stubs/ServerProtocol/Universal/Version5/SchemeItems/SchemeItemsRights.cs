// Plain stand-in for the maker's ServerProtocol: what a user may do with the content of a scheme item
// (flags; Unknown matches no flag test).
using System;

namespace ServerProtocol.Universal.Version5.SchemeItems
{
    [Flags]
    public enum SchemeItemsRights : uint
    {
        Unknown = 0,
        CanNothing = 1,
        CanRead = 2,
        CanWrite = 4,
    }
}
