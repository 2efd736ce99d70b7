// Stand-in for the TKCommon library's Helpers: rounding of a date and time down to the start of its period
// (a whole multiple of a time span, its month or its year), keeping its Kind.
using System;

namespace TKCommon
{
    public static class Helpers
    {
        /// <summary>The latest moment not after dateTime that is a whole multiple of span (from 0001-01-01).</summary>
        public static DateTime Floor(this DateTime dateTime, TimeSpan span)
        {
            return new DateTime(dateTime.Ticks - dateTime.Ticks % span.Ticks, dateTime.Kind);
        }

        /// <summary>Midnight of the first day of dateTime's month.</summary>
        public static DateTime FloorMonth(this DateTime dateTime)
        {
            return new DateTime(dateTime.Year, dateTime.Month, 1, 0, 0, 0, dateTime.Kind);
        }

        /// <summary>Midnight of January 1 of dateTime's year.</summary>
        public static DateTime FloorYear(this DateTime dateTime)
        {
            return new DateTime(dateTime.Year, 1, 1, 0, 0, 0, dateTime.Kind);
        }
    }
}
