/*
 * Presets that each turn the current moment into a start and end time in a given time zone. Every
 * preset except the user-defined one converts DateTime.UtcNow into the zone first. It then builds
 * one of three kinds of interval: a rolling window ending now (Last), a period starting at a
 * boundary found from now (Curr), or the period of the same length just before that boundary
 * (Prev). The boundary comes from the TKCommon Floor helpers or, for weeks, from the shared base
 * class. Presets that produce an interval return true.
 */
using System;
using System.Globalization;
using System.Linq;
using static System.TimeZoneInfo;
using TKCommon;

namespace AutoGRAPHShell.UI.Modules.PropertiesRegistry.Controls
{
    /// <summary>
    /// Computes nothing: it returns false and sets both bounds to DateTime.MinValue, so callers
    /// must check the result before using the dates.
    /// </summary>
    public sealed class UserDefinedDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            startDateTime = DateTime.MinValue;
            endDateTime = DateTime.MinValue;

            return false;
        }
    }
    // -----------------------------------------------------------------------
    public class LastHourDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            // ConvertTimeFromUtc gives wall-clock time in timeZone, and a null timeZone throws
            // ArgumentNullException. The same first step appears in every computing preset below,
            // so each interval is relative to the zone's local "now".
            DateTime now = ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            endDateTime = now;
            // A rolling hour, not aligned to the clock: at 14:25 the interval is 13:25 to 14:25.
            startDateTime = endDateTime.AddHours(-1);

            return true;
        }
    }
    // -----------------------------------------------------------------------
    public class CurrHourDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            DateTime now = ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            // The end is exactly one hour after whatever boundary Floor returns for the one-hour
            // span.
            startDateTime = now.Floor(TimeSpan.FromHours(1));
            endDateTime = startDateTime.AddHours(1);

            return true;
        }
    }
    // -----------------------------------------------------------------------
    public class PrevHourDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            DateTime now = ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            // The Floor result becomes the end here, so this interval stops where the Curr-hour
            // interval starts.
            endDateTime = now.Floor(TimeSpan.FromHours(1));
            startDateTime = endDateTime.AddHours(-1);

            return true;
        }
    }
    // -----------------------------------------------------------------------
    public class LastDayDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            DateTime now = ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            endDateTime = now;
            // A rolling 24 hours ending now, with no alignment to midnight.
            startDateTime = endDateTime.AddDays(-1);

            return true;
        }
    }
    // -----------------------------------------------------------------------
    public class CurrDayDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            DateTime now = ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            // The end is exactly one day after the boundary Floor returns for a one-day span.
            startDateTime = now.Floor(TimeSpan.FromDays(1));
            endDateTime = startDateTime.AddDays(1);

            return true;
        }
    }
    // -----------------------------------------------------------------------
    public class PrevDayDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            DateTime now = ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            // The previous day ends at the same boundary where the current day starts.
            endDateTime = now.Floor(TimeSpan.FromDays(1));
            startDateTime = endDateTime.AddDays(-1);

            return true;
        }
    }
    // -----------------------------------------------------------------------
    public abstract class WeekDateTimeIntervalPresetBase : IDateTimeIntervalPreset
    {
        /// <summary>
        /// Set once by the constructor, and used by GetStartOfWeek to decide which weekday a week
        /// begins on.
        /// </summary>
        protected readonly DayOfWeek FirstDayOfWeek;
        protected WeekDateTimeIntervalPresetBase(DayOfWeek firstDayOfWeek)
        {
            FirstDayOfWeek = firstDayOfWeek;
        }
        public abstract bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime,
            out DateTime endDateTime);
        protected DateTime GetStartOfWeek(DateTime dateTime)
        {
            // Drops the time of day and resets Kind to Unspecified, so the result is midnight at
            // the start of the given date.
            dateTime = new DateTime(dateTime.Year, dateTime.Month, dateTime.Day, 0, 0, 0);
            // DayOfWeek runs from Sunday = 0 to Saturday = 6, so a negative difference means the
            // first day falls later in the enum and wraps by 7. With Monday as the first day, a
            // Wednesday (3) gives diff 2 and moves back to Monday. A Sunday (0) gives -1, which
            // becomes 6 and moves back to the Monday before.
            int diff = dateTime.DayOfWeek - FirstDayOfWeek;
            if (diff < 0)
                diff += 7;

            return dateTime.AddDays(-diff);
        }
        /// <summary>
        /// Searches only neutral cultures and returns the first whose two-letter ISO name matches,
        /// ignoring case; it returns null when none match. It uses no instance state.
        /// </summary>
        public static CultureInfo GetCultureInfo(string twoLetterLang)
        {
            return CultureInfo.GetCultures(CultureTypes.NeutralCultures)
                .FirstOrDefault(ci => string.Compare(ci.TwoLetterISOLanguageName, twoLetterLang, StringComparison.OrdinalIgnoreCase) == 0);
        }
    }
    // -----------------------------------------------------------------------
    public class LastWeekDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            DateTime now = ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            endDateTime = now;
            // Seven days back from now, with no alignment to a week start, which is why this
            // preset does not use the week base class.
            startDateTime = endDateTime.AddDays(-7);

            return true;
        }
    }
    // -----------------------------------------------------------------------
    public class CurrWeekDateTimeIntervalPreset : WeekDateTimeIntervalPresetBase
    {
        public CurrWeekDateTimeIntervalPreset(DayOfWeek firstDayOfWeek)
            : base(firstDayOfWeek)
        {
        }
        public override bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            DateTime now = ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            // The week starts at midnight on the most recent FirstDayOfWeek, or today if today is
            // that day, and spans exactly seven days.
            startDateTime = GetStartOfWeek(now);
            endDateTime = startDateTime.AddDays(7);

            return true;
        }
    }
    // -----------------------------------------------------------------------
    public class PrevWeekDateTimeIntervalPreset : WeekDateTimeIntervalPresetBase
    {
        public PrevWeekDateTimeIntervalPreset(DayOfWeek firstDayOfWeek)
            : base(firstDayOfWeek)
        {
        }
        public override bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            // Despite its name, this variable holds midnight at the start of the current week, not
            // the current time.
            DateTime now = GetStartOfWeek(ConvertTimeFromUtc(DateTime.UtcNow, timeZone));

            endDateTime = now;
            startDateTime = endDateTime.AddDays(-7);

            return true;
        }
    }
    // -----------------------------------------------------------------------
    public class LastMonthDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            DateTime now = ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            endDateTime = now;
            // AddMonths clamps to the last valid day of the month: an end of March 31 gives a
            // start of February 28, or 29 in a leap year.
            startDateTime = endDateTime.AddMonths(-1);

            return true;
        }
    }
    // -----------------------------------------------------------------------
    public class CurrMonthDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            DateTime now = ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            // The end is one calendar month after the FloorMonth boundary, so the interval length
            // follows the month length.
            startDateTime = now.FloorMonth();
            endDateTime = startDateTime.AddMonths(1);

            return true;
        }
    }
    // -----------------------------------------------------------------------
    public class PrevMonthDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            DateTime now = ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            // The previous month ends where the current month starts, and AddMonths(-1) steps back
            // one calendar month from that boundary.
            endDateTime = now.FloorMonth();
            startDateTime = endDateTime.AddMonths(-1);

            return true;
        }
    }
    // -----------------------------------------------------------------------
    public class LastYearDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            DateTime now = ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            endDateTime = now;
            // AddYears clamps February 29 to February 28 when the target year is not a leap year.
            startDateTime = endDateTime.AddYears(-1);

            return true;
        }
    }
    // -----------------------------------------------------------------------
    public class CurrYearDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            DateTime now = ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            // The end is one calendar year after the FloorYear boundary.
            startDateTime = now.FloorYear();
            endDateTime = startDateTime.AddYears(1);

            return true;
        }
    }
    // -----------------------------------------------------------------------
    public class PrevYearDateTimeIntervalPreset : IDateTimeIntervalPreset
    {
        public bool SetDateTimeInterval(TimeZoneInfo timeZone, out DateTime startDateTime, out DateTime endDateTime)
        {
            DateTime now = ConvertTimeFromUtc(DateTime.UtcNow, timeZone);
            // The previous year ends at the boundary where the current year starts.
            endDateTime = now.FloorYear();
            startDateTime = endDateTime.AddYears(-1);

            return true;
        }
    }
}
