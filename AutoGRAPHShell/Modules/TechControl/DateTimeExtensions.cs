using System;

namespace AutoGRAPHShell.Modules.TechControl
{
    /// <summary>
    /// Time intervals of the tech control: a parameter's interval, reminder and alert given as a number of days.
    /// </summary>
    public static class DateTimeExtensions
    {
        /// <summary>The date the given number of days later; the last date there is when that would pass it.</summary>
        public static DateTime AddDoubleValue(this DateTime date, double days)
        {
            if (days * TimeSpan.TicksPerDay >= (DateTime.MaxValue - date).Ticks)
                return DateTime.MaxValue;
            if (-days * TimeSpan.TicksPerDay >= (date - DateTime.MinValue).Ticks)
                return DateTime.MinValue;
            return date.AddDays(days);
        }
    }
}
