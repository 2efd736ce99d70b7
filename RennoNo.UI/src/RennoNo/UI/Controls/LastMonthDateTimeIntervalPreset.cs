/*
 * Sets a rolling window of one calendar month that ends at the current moment, with no rounding,
 * and always returns true.
 */
using System;

namespace RennoNo.UI.Controls
{
    public class LastMonthDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(DateTimeKind kind,
                                        out DateTime currentStartDateTime,
                                        out DateTime currentEndDateTime)
        {
            currentEndDateTime = kind == DateTimeKind.Local ? DateTime.Now
                                                            : DateTime.UtcNow;
            // AddMonths clamps the day to the shorter month, so 31 March 12:00 gives a start of 28
            // or 29 February 12:00.
            currentStartDateTime = currentEndDateTime.AddMonths(-1);
            return true;
        }
    }
}
