// Plain stand-in for the maker's ServerProtocol: why a server, user or directory item could not be added or replaced
// (flags; no flag set means it could).
using System;

namespace ServerProtocol.Structure
{
    [Flags]
    public enum ReplacingItemError
    {
        None = 0,
        Success = None,
        Empty = None,
        Undefined = None,
        Name = 1,
        Address = 2,
        NameInDirectory = 4,
        UserExists = 8,
        // a server list's name and address conflicts are the server form's Name and Address
        ServerNameMissMatch = Name,
        ServerAddressMissMatch = Address
    }
}
