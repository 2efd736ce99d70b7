/*
 * Sets the year before the current one: the end is Helpers.FloorYear of the current time, which is
 * the value CurrYear uses as its start, and the start is one calendar year earlier; it always
 * returns true.
 */
using System;
using TKCommon;

namespace RennoNo.UI.Controls
{
    public class PrevYearDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(DateTimeKind kind,
                                        out DateTime currentStartDateTime,
                                        out DateTime currentEndDateTime)
        {
            var now = kind == DateTimeKind.Local ? DateTime.Now
                                                 : DateTime.UtcNow;
            currentEndDateTime = Helpers.FloorYear(now);
            // The span is 365 or 366 days, depending on the leap year.
            currentStartDateTime = currentEndDateTime.AddYears(-1);
            return true;
        }
    }
}
