/*
 * Sets a rolling window of one calendar year that ends at the current moment, with no rounding,
 * and always returns true.
 */
using System;

namespace RennoNo.UI.Controls
{
    public class LastYearDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(DateTimeKind kind,
                                        out DateTime currentStartDateTime,
                                        out DateTime currentEndDateTime)
        {
            currentEndDateTime = kind == DateTimeKind.Local ? DateTime.Now
                                                            : DateTime.UtcNow;
            // AddYears clamps 29 February to 28 February when the earlier year is not a leap year.
            currentStartDateTime = currentEndDateTime.AddYears(-1);
            return true;
        }
    }
}
