/*
 * Sets a rolling 24-hour window that ends at the current moment, with no rounding, and always
 * returns true.
 */
using System;

namespace RennoNo.UI.Controls
{
    public class LastDayDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(DateTimeKind kind,
                                        out DateTime currentStartDateTime,
                                        out DateTime currentEndDateTime)
        {
            currentEndDateTime = kind == DateTimeKind.Local ? DateTime.Now
                                                            : DateTime.UtcNow;
            // Example: if now is 10:15 on the 5th, the start is 10:15 on the 4th.
            currentStartDateTime = currentEndDateTime.AddDays(-1);
            return true;
        }
    }
}
