// Plain stand-in for the maker's Tachograph library: the card's current use (since when it is in a vehicle).
using System;

namespace Tachograph
{
    public class TA_CurrentUsage
    {
        public DateTime? OpenTime { get; set; }
    }
}
