// Plain stand-in for the maker's ServerProtocol: the rights a user holds on a scheme kept on the
// program's server (flags, tested with &).
using System;

namespace ServerProtocol.Universal
{
    [Flags]
    public enum RightType
    {
        None = 0,
        GetSchemeItem = 1,
        PutSchemeInfo = 2,
        View = 4,
        Edit = 8,
        Delete = 16,
        CalculationItemRead = 32,
        CalculationItemWrite = 64
    }
}
