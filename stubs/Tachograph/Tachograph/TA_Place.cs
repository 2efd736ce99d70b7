// Plain stand-in for the maker's Tachograph library: a place where a daily work period began or ended.
using System;

namespace Tachograph
{
    public class TA_Place
    {
        public DateTime? DT { get; set; }

        /// <summary>Begin or end of the daily work period.</summary>
        public string DailyWorkPeriod { get; set; }

        public string Country { get; set; }

        public int Odometer { get; set; }
    }
}
