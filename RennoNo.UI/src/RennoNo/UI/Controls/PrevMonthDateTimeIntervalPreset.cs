/*
 * Sets the month before the current one: the end is Helpers.FloorMonth of the current time, which
 * is the value CurrMonth uses as its start, and the start is one calendar month earlier.
 */
using System;
using TKCommon;

namespace RennoNo.UI.Controls
{
    public class PrevMonthDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(DateTimeKind kind,
                                        out DateTime currentStartDateTime,
                                        out DateTime currentEndDateTime)
        {
            var now = kind == DateTimeKind.Local ? DateTime.Now
                                                 : DateTime.UtcNow;

            currentEndDateTime = Helpers.FloorMonth(now);
            // The span follows the calendar, so a start of 1 March gives 28 or 29 days back to 1
            // February.
            currentStartDateTime = currentEndDateTime.AddMonths(-1);
            return true;
        }
    }
}
