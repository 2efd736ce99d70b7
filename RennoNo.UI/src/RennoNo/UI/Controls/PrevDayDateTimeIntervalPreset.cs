/*
 * Sets the day before the current one: the end is Helpers.Floor of the current time with a one-day
 * span, which is the same value CurrDay uses as its start, and the start is one day before that
 * end.
 */
using System;
using TKCommon;

namespace RennoNo.UI.Controls
{
    public class PrevDayDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(DateTimeKind kind,
                                        out DateTime currentStartDateTime,
                                        out DateTime currentEndDateTime)
        {
            var now = kind == DateTimeKind.Local ? DateTime.Now
                                                 : DateTime.UtcNow;
            currentEndDateTime = Helpers.Floor(now, TimeSpan.FromDays(1));
            // The end is exclusive here and equals the current day's start, so the two presets
            // meet without a gap.
            currentStartDateTime = currentEndDateTime.AddDays(-1);
            return true;
        }
    }
}
