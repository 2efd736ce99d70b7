/*
 * Sets a rolling seven-day window that ends at the current moment, with no rounding or alignment
 * to weekdays, and always returns true.
 */
using System;

namespace RennoNo.UI.Controls
{
    public class LastWeekDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(DateTimeKind kind,
                                        out DateTime currentStartDateTime,
                                        out DateTime currentEndDateTime)
        {
            currentEndDateTime = kind == DateTimeKind.Local ? DateTime.Now
                                                            : DateTime.UtcNow;
            // Example: Thursday 09:00 gives a start of the previous Thursday 09:00.
            currentStartDateTime = currentEndDateTime.AddDays(-7);
            return true;
        }
    }
}
