// Stand-in for the maker's TKCommon library: the routing services' shared licence table (plain: no service is
// reached here, the keys are only kept).
using System.Collections.Generic;

namespace TKCommon.GeoRouting
{
    public static class GRFactory
    {
        public static readonly Dictionary<GRType, string> LicenseKeys = new Dictionary<GRType, string>();
    }
}
