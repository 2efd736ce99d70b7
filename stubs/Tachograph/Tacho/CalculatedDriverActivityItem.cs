// Plain stand-in for the maker's Tacho library: one stretch of a driver's activity worked out from the card's records.
using System;
using Tachograph;

namespace Tacho
{
    public class CalculatedDriverActivityItem
    {
        public DateTime DT { get; set; }

        public TimeSpan Duration { get; set; }

        public TA_ActivityType ActivityType { get; set; }

        /// <summary>Whether the stretch is counted in the day's spent time rather than the first part.</summary>
        public bool DailySpent { get; set; }
    }
}
