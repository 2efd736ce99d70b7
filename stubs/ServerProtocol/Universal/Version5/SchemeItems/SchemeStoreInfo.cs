// Plain stand-in for the maker's ServerProtocol: the caption and change date kept with a scheme on
// the program's server.
using System;

namespace ServerProtocol.Universal.Version5.SchemeItems
{
    public class SchemeStoreInfo
    {
        public LocalizedText Caption { get; set; }

        /// <summary>When the scheme was last changed (UTC).</summary>
        public DateTime Modified { get; set; }
    }
}
