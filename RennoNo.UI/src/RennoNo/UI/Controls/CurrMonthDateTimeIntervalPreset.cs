/*
 * Sets the current month as an interval that starts at Helpers.FloorMonth of the current time and
 * ends one calendar month later; it always returns true.
 */
using System;
using TKCommon;

namespace RennoNo.UI.Controls
{
    public class CurrMonthDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(DateTimeKind kind,
                                        out DateTime currentStartDateTime,
                                        out DateTime currentEndDateTime)
        {
            var now = kind == DateTimeKind.Local ? DateTime.Now
                                                 : DateTime.UtcNow;
            currentStartDateTime = Helpers.FloorMonth(now);
            // AddMonths follows the calendar, so the span is 28 to 31 days depending on the start
            // month.
            currentEndDateTime = currentStartDateTime.AddMonths(1);
            return true;
        }
    }
}
