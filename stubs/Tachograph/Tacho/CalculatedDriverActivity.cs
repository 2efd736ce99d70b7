// Plain stand-in for the maker's Tacho library: one day of a driver's activity worked out from the card's records.
using System;

namespace Tacho
{
    public class CalculatedDriverActivity
    {
        public DateTime DT { get; set; }

        public CalculatedDriverActivityItem[] Items { get; set; }
    }
}
