/*
 * Sets the current hour as an interval: the start is Helpers.Floor of the current time with a
 * one-hour span, and the end is exactly one hour after that start; it always returns true.
 */
using System;
using TKCommon;

namespace RennoNo.UI.Controls
{
    public class CurrHourDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(DateTimeKind kind,
                                        out DateTime currentStartDateTime,
                                        out DateTime currentEndDateTime)
        {
            // Only Local reads the local clock, so both Utc and Unspecified read DateTime.UtcNow.
            var now = kind == DateTimeKind.Local ? DateTime.Now
                                                 : DateTime.UtcNow;
            currentStartDateTime = Helpers.Floor(now, TimeSpan.FromHours(1));
            currentEndDateTime = currentStartDateTime.AddHours(1);
            return true;
        }
    }
}
