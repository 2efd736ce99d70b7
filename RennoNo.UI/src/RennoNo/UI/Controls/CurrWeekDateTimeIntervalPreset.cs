/*
 * Sets the current week as an interval: the start is midnight on the configured first day of the
 * week on or before today, and the end is seven days later; it always returns true.
 */
using System;
using TKCommon;

namespace RennoNo.UI.Controls
{
    public class CurrWeekDateTimeIntervalPreset : WeekDateTimeIntervalPresetBase
    {
        public CurrWeekDateTimeIntervalPreset(DayOfWeek firstDayOfWeek)
            : base(firstDayOfWeek)
        {
        }

        public override bool SetDateTimeInterval(DateTimeKind kind,
                                                 out DateTime currentStartDateTime,
                                                 out DateTime currentEndDateTime)
        {
            var now = kind == DateTimeKind.Local ? DateTime.Now
                                                 : DateTime.UtcNow;
            // Kind is passed on so the midnight start keeps the requested kind. Example: Wednesday
            // 15:00 with Monday first gives Monday 00:00 to the next Monday 00:00.
            currentStartDateTime = GetStartOfWeek(kind, now);
            currentEndDateTime = currentStartDateTime.AddDays(7);
            return true;
        }
    }
}
