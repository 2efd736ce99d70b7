using System;

namespace AGInterfaces.Classes
{
    /// <summary>
    /// Gives the time zone the program shows times in (the shell registers the local one).
    /// </summary>
    public interface ITimeZoneProvider
    {
        TimeZoneInfo TimeZone { get; }
    }
}
