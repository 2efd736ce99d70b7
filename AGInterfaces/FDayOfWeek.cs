using System;

namespace AGInterfaces
{
    /// <summary>Days of the week as flags, Sunday first (1 &lt;&lt; (int)DayOfWeek).</summary>
    [Flags]
    public enum FDayOfWeek
    {
        None = 0,
        Sun = 1,
        Mon = 2,
        Tue = 4,
        Wed = 8,
        Thu = 16,
        Fri = 32,
        Sat = 64
    }
}
