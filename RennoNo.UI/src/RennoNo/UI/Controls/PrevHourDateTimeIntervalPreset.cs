/*
 * Sets the hour before the current one: the end is Helpers.Floor of the current time with a
 * one-hour span, which is the same value CurrHour uses as its start, and the start is one hour
 * earlier.
 */
using System;
using TKCommon;

namespace RennoNo.UI.Controls
{
    public class PrevHourDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(DateTimeKind kind,
                                        out DateTime currentStartDateTime,
                                        out DateTime currentEndDateTime)
        {
            var now = kind == DateTimeKind.Local ? DateTime.Now
                                                 : DateTime.UtcNow;
            currentEndDateTime = Helpers.Floor(now, TimeSpan.FromHours(1));
            // Because this start is computed back from the end, the end can serve as an exclusive
            // bound that meets the current hour.
            currentStartDateTime = currentEndDateTime.AddHours(-1);
            return true;
        }
    }
}
