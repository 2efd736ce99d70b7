using System;

namespace AGInterfaces
{
    /// <summary>Days of the week as flags, Sunday first (1 &lt;&lt; (int)DayOfWeek).</summary>
    [Flags]
    public enum FDayOfWeek
    {
        None = 0,
        Sunday = 1,
        Monday = 2,
        Tuesday = 4,
        Wednesday = 8,
        Thursday = 16,
        Friday = 32,
        Saturday = 64
    }
}
