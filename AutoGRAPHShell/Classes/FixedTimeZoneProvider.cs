using System;
using AGInterfaces.Classes;

namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// Gives always the time zone it was made with (the shell makes it with the machine's local zone).
    /// </summary>
    public class FixedTimeZoneProvider : ITimeZoneProvider
    {
        public FixedTimeZoneProvider(TimeZoneInfo timeZone)
        {
            TimeZone = timeZone;
        }

        public TimeZoneInfo TimeZone { get; }
    }
}
