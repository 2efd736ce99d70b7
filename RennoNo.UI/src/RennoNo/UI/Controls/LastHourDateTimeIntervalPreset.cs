/*
 * Sets a rolling one-hour window that ends at the current moment, with no rounding, and always
 * returns true.
 */
using System;

namespace RennoNo.UI.Controls
{
    public class LastHourDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(DateTimeKind kind,
                                        out DateTime currentStartDateTime,
                                        out DateTime currentEndDateTime)
        {
            currentEndDateTime = kind == DateTimeKind.Local ? DateTime.Now
                                                            : DateTime.UtcNow;
            // Example: if now is 14:30:20, the start is 13:30:20, with the seconds kept.
            currentStartDateTime = currentEndDateTime.AddHours(-1);
            return true;
        }
    }
}
