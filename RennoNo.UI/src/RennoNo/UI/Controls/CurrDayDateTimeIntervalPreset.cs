/*
 * Sets the current day as an interval: the start is Helpers.Floor of the current time with a
 * one-day span, and the end is exactly one day after that start; it always returns true.
 */
using System;
using TKCommon;

namespace RennoNo.UI.Controls
{
    public class CurrDayDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(DateTimeKind kind,
                                        out DateTime currentStartDateTime,
                                        out DateTime currentEndDateTime)
        {
            // Only Local reads the local clock, so both Utc and Unspecified read DateTime.UtcNow.
            var now = kind == DateTimeKind.Local ? DateTime.Now
                                                 : DateTime.UtcNow;
            currentStartDateTime = Helpers.Floor(now, TimeSpan.FromDays(1));
            currentEndDateTime = currentStartDateTime.AddDays(1);
            return true;
        }
    }
}
