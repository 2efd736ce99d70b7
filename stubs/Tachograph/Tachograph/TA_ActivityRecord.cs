// Plain stand-in for the maker's Tachograph library: one change of the driver's activity the card recorded.
using System;

namespace Tachograph
{
    public class TA_ActivityRecord
    {
        public DateTime DT { get; set; }

        public TA_ActivityType ActivityType { get; set; }
    }
}
