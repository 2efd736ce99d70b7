/*
 * Implements IDateTimeIntervalPreset for a set of named ranges. Each SetDateTimeInterval converts
 * DateTime.UtcNow into the given time zone and fills start and end from that instant, returning
 * true; the user-defined preset instead returns false with both bounds at DateTime.MinValue. The
 * Last presets end at the current moment and step back one hour, day, week, month or year.
 * CurrHour, PrevHour, CurrDay, PrevWeek and PrevYear anchor on a period boundary, taken from
 * Helpers or from GetStartOfWeek. The week presets share their first weekday through
 * WeekDateTimeIntervalPresetBase, which sets it in the constructor and keeps it read-only
 * afterwards.
 */
using System;
using System.Globalization;
using System.Linq;
using TKCommon;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls
{
    public sealed class UserDefinedDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        /// <summary>
        /// No interval is computed from the clock here: both outputs stay at MinValue and the
        /// result is false.
        /// </summary>
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            startDateTime = DateTime.MinValue;

            endDateTime = DateTime.MinValue;

            return false;
        }
    }

    public class LastHourDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            // A sliding hour ending now in the target zone, so a local time of 14:37 gives 13:37
            // to 14:37.
            var currentServerTime =
                 TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            endDateTime = currentServerTime;
            startDateTime = endDateTime.AddHours(-1);
            return true;
        }
    }

    public class CurrHourDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            var currentServerTime =
                TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            // Start is whatever Helpers.Floor returns for the local time with a one-hour step, and
            // the end is one hour after it, so a floor of 14:00 gives 14:00 to 15:00.
            startDateTime = Helpers.Floor(currentServerTime, TimeSpan.FromHours(1));
            endDateTime = startDateTime.AddHours(1);
            return true;
        }
    }

    public class PrevHourDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            var currentServerTime =
               TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            // Here the floored hour becomes the end, so a floor of 14:00 gives 13:00 to 14:00,
            // which sits directly before the current-hour range.
            endDateTime = Helpers.Floor(currentServerTime, TimeSpan.FromHours(1));
            startDateTime = endDateTime.AddHours(-1);
            return true;
        }
    }

    public class LastDayDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            var currentServerTime =
                TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            // A sliding 24 hours ending now, not aligned to midnight.
            endDateTime = currentServerTime;
            startDateTime = endDateTime.AddDays(-1);
            return true;
        }
    }

    public class CurrDayDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            var currentServerTime =
                 TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            // Same pattern as the current hour, with a one-day step for both the floor and the
            // end.
            startDateTime = Helpers.Floor(currentServerTime, TimeSpan.FromDays(1));
            endDateTime = startDateTime.AddDays(1);
            return true;
        }
    }

    public partial class PrevDayDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
    }

    public abstract class WeekDateTimeIntervalPresetBase : IDateTimeIntervalPreset
    {
        /// <summary>
        /// Weekday that GetStartOfWeek counts back to.
        /// </summary>
        protected readonly DayOfWeek FirstDayOfWeek;

        protected WeekDateTimeIntervalPresetBase(DayOfWeek firstDayOfWeek)
        {
            FirstDayOfWeek = firstDayOfWeek;
        }

        protected DateTime GetStartOfWeek(DateTime dateTime)
        {
            // Drops the time of day, so the result is midnight of that date.
            dateTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, 0, 0, 0);
            // diff counts the days back to the first weekday. Thursday (4) with Monday (1) gives
            // 3; Tuesday (2) with Saturday (6) gives -4, which the wrap turns into 3, landing on
            // the preceding Saturday. A date that is already the first weekday gives 0 and stays
            // put.
            var diff = (int)dateTime.DayOfWeek - (int)FirstDayOfWeek;
            if (diff < 0)
            {
                diff += 7;
            }

            return dateTime.AddDays(-diff);
        }

        public abstract bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime);

        /// <summary>
        /// Returns the first neutral culture whose two-letter ISO language name matches, ignoring
        /// case, or null when none matches.
        /// </summary>
        public static CultureInfo GetCultureInfo(string twoLetterLang)
        {
            return
                CultureInfo.GetCultures(CultureTypes.NeutralCultures).FirstOrDefault(
                    culture =>
                    string.Compare(culture.TwoLetterISOLanguageName, twoLetterLang,
                        StringComparison.OrdinalIgnoreCase) == 0);
        }
    }

    public class LastWeekDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            var currentServerTime =
                TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            // A sliding seven days ending now, independent of the first weekday.
            endDateTime = currentServerTime;
            startDateTime = endDateTime.AddDays(-7);
            return true;
        }
    }

    public partial class CurrWeekDateTimeIntervalPreset : WeekDateTimeIntervalPresetBase
    {
        public CurrWeekDateTimeIntervalPreset(DayOfWeek firstDayOfWeek) : base(firstDayOfWeek)
        {
        }
    }

    public class PrevWeekDateTimeIntervalPreset : WeekDateTimeIntervalPresetBase
    {
        public PrevWeekDateTimeIntervalPreset(DayOfWeek firstDayOfWeek) : base(firstDayOfWeek)
        {
        }

        public override bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            // The end is midnight on the first weekday of the current week and the start is the
            // same day one week earlier, so the range covers the whole previous week.
            var currentServerTime =
                 GetStartOfWeek(TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone));
            endDateTime = currentServerTime;
            startDateTime = endDateTime.AddDays(-7);
            return true;
        }
    }

    public class LastMonthDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            var currentServerTime =
                TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            // AddMonths clamps the day to the length of the target month, so 31 March gives a
            // start of 28 or 29 February.
            endDateTime = currentServerTime;
            startDateTime = endDateTime.AddMonths(-1);
            return true;
        }
    }

    public partial class CurrMonthDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
    }

    public partial class PrevMonthDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
    }

    public class LastYearDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            var currentServerTime =
                TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            // AddYears clamps as well, so 29 February gives a start of 28 February in the previous
            // year.
            endDateTime = currentServerTime;
            startDateTime = endDateTime.AddYears(-1);
            return true;
        }
    }

    public partial class CurrYearDateTimeIntervalPreset : IDateTimeIntervalPreset
    {

    }

    public class PrevYearDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            var currDateTime =
                 TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            // The end is the value Helpers.FloorYear returns for the local time, and the start is
            // exactly one year before it.
            endDateTime = Helpers.FloorYear(currDateTime);
            startDateTime = endDateTime.AddYears(-1);
            return true;
        }
    }
}
