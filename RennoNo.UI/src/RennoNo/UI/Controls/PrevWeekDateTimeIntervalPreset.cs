/*
 * Sets the week before the current one: the end is midnight on the configured first day of the
 * current week, the same value CurrWeek uses as its start, and the start is seven days earlier.
 */
using System;
using TKCommon;

namespace RennoNo.UI.Controls
{
    public class PrevWeekDateTimeIntervalPreset : WeekDateTimeIntervalPresetBase
    {
        public PrevWeekDateTimeIntervalPreset(DayOfWeek firstDayOfWeek)
            : base(firstDayOfWeek)
        {
        }

        public override bool SetDateTimeInterval(DateTimeKind kind,
                                                 out DateTime currentStartDateTime,
                                                 out DateTime currentEndDateTime)
        {
            var now = kind == DateTimeKind.Local ? DateTime.Now
                                                 : DateTime.UtcNow;
            currentEndDateTime = GetStartOfWeek(kind, now);
            // Example: Wednesday with Monday as the first day gives an end of this Monday 00:00
            // and a start of the previous Monday 00:00.
            currentStartDateTime = currentEndDateTime.AddDays(-7);
            return true;
        }
    }
}
