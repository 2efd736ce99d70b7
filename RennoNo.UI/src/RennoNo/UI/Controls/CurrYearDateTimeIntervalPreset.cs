/*
 * Sets the current year as an interval that starts at Helpers.FloorYear of the current time and
 * ends one calendar year later; it always returns true.
 */
using System;
using TKCommon;

namespace RennoNo.UI.Controls
{
    public class CurrYearDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(DateTimeKind kind,
                                        out DateTime currentStartDateTime,
                                        out DateTime currentEndDateTime)
        {
            var now = kind == DateTimeKind.Local ? DateTime.Now
                                                 : DateTime.UtcNow;
            currentStartDateTime = Helpers.FloorYear(now);
            // AddYears follows the calendar, so the span is 365 or 366 days depending on the years
            // involved.
            currentEndDateTime = currentStartDateTime.AddYears(1);
            return true;
        }
    }
}
