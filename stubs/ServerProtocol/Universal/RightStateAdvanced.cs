// Plain stand-in for the maker's ServerProtocol: the state of a right as the rights editor shows it
// (allowed or denied, and whether it is inherited rather than set on the object itself; a right
// that is not set at all reads as inherited).
using System;

namespace ServerProtocol.Universal
{
    [Flags]
    public enum RightStateAdvanced
    {
        Undefined = 0,
        Direct = 0,

        Allow = 1,
        Allowed = Allow,
        Permit = Allow,

        Deny = 2,
        Forbidden = Deny,
        Forbid = Deny,

        Explicit = 4,
        Inherited = Explicit,
        Inherit = Explicit,

        ExplicitAllow = Explicit | Allow,
        ExplicitDeny = Explicit | Deny
    }
}
