/*
 * Shared base for the week presets: it stores the first day of the week given to the constructor,
 * and GetStartOfWeek turns any moment into midnight of that weekday on or before it. Subclasses
 * add or subtract seven days from that point. GetCultureInfo is a separate static lookup of a
 * neutral culture by its two-letter ISO language name.
 */
using System;
using System.Globalization;
using System.Linq;

namespace RennoNo.UI.Controls
{
    public abstract class WeekDateTimeIntervalPresetBase : IDateTimeIntervalPreset
    {
        /// <summary>
        /// Set once in the constructor and read by GetStartOfWeek for each call, so an instance
        /// keeps the same week start for its whole life.
        /// </summary>
        protected readonly DayOfWeek FirstDayOfWeek;

        protected WeekDateTimeIntervalPresetBase(DayOfWeek firstDayOfWeek)
        {
            FirstDayOfWeek = firstDayOfWeek;
        }

        /// <summary>
        /// Returns midnight of the most recent FirstDayOfWeek on or before the given date, counting
        /// the date itself when it falls on that weekday.
        /// </summary>
        protected DateTime GetStartOfWeek(DateTimeKind kind, DateTime dateTime)
        {
            int daysSinceWeekFirstDay;

            // Drops the time of day and stamps the result with the requested kind, which replaces
            // the input's own Kind.
            dateTime = new DateTime(dateTime.Year,
                                    dateTime.Month,
                                    dateTime.Day,
                                    0, 0, 0, kind);

            // DayOfWeek counts Sunday as 0 through Saturday as 6, so the difference lies between
            // -6 and 6. A negative value is wrapped into 0 to 6, so with Monday (1) first a Sunday
            // (0) gives -1, becomes 6, and the result moves back to the previous Monday.
            daysSinceWeekFirstDay = (int)dateTime.DayOfWeek - (int)FirstDayOfWeek;
            if (daysSinceWeekFirstDay < 0)
                daysSinceWeekFirstDay += 7;
            return dateTime.AddDays(-daysSinceWeekFirstDay);
        }

        /// <summary>
        /// Searches only the neutral cultures and returns the first one whose two-letter ISO
        /// language name matches, ignoring case. It returns null when none matches.
        /// </summary>
        public static CultureInfo GetCultureInfo(string twoLetterLang)
        {
            return CultureInfo.GetCultures(CultureTypes.NeutralCultures)
                              .FirstOrDefault(e =>
                                    string.Compare(e.TwoLetterISOLanguageName,
                                                    twoLetterLang,
                                                    StringComparison.OrdinalIgnoreCase)
                                == 0);
        }

        /// <summary>
        /// Each week subclass sets its interval here, using GetStartOfWeek as the anchor.
        /// </summary>
        public abstract bool SetDateTimeInterval(DateTimeKind kind,
                                                 out DateTime currentStartDateTime,
                                                 out DateTime currentEndDateTime);
    }
}
