/*
 * Computes the next run for a schedule that fires at Time on chosen days of the month, or on each
 * month's last day when LastDay is set. If MonthDays holds no day in 1..31, only LastDay applies,
 * and with LastDay off as well the result is DateTime.MaxValue.
 */
using System;
using System.Linq;
using RennoNo.Module.Settings;

namespace RennoNo.Module.Settings
{
    public partial class MonthlyPeriodSetting : IPeriodSetting
    {
        private const int MaxDaysInMonth = 31;
        private TimeSpan time;

        public TimeSpan Time { get => time;
            set => time = value; }

        private uint[] monthDays;
        public uint[] MonthDays { get => monthDays;
            set => monthDays = value; }

        private bool lastDay = false;
        public bool LastDay { get => lastDay;
            set => lastDay = value; }

        public DateTime CalcNextRunDateTime(DateTime prev)
        {
            if (!MonthDays.Any() && !LastDay)
            {
                return DateTime.MaxValue;
            }

            if (!MonthDays.Any(day => day >= 1 && day <= MaxDaysInMonth))
            {
                if (!LastDay)
                {
                    return DateTime.MaxValue;
                }

                // Starts from the first of prev's month, moving to the next month when prev is
                // already the last day. For example, prev on day 30 of a 30-day month gives the
                // last day of the following month.
                DateTime startOfMonth = prev.Date.AddDays(-prev.Day + 1);
                if (prev.Day == DateTime.DaysInMonth(prev.Year, prev.Month))
                {
                    startOfMonth = startOfMonth.AddMonths(1);
                }
                DateTime startOfNMonth = startOfMonth.AddDays(DateTime.DaysInMonth(startOfMonth.Year, startOfMonth.Month)-1);
                return startOfNMonth.Add(Time);
            }

            uint prevDay = (uint)prev.Day;

            // Searching begins at prevDay + 1 in prev's own month. After a month with no match,
            // prevDay is reset to 0, so the next month is searched from day 1.
            DateTime monthBorder = prev.Date.AddDays(-prev.Day + 1);

            while (true)
            {
                var daysInMonth = (uint)DateTime.DaysInMonth(monthBorder.Year, monthBorder.Month);

                if (IsNext(prevDay + 1, daysInMonth, out var nextDay))
                {
                    DateTime monthDay = monthBorder.AddDays(nextDay-1);
                    return monthDay.Add(Time);
                }

                // This only applies while prev is before the month's end. For example, prev on day
                // 20 of a 30-day month with no chosen day found gives day 30.
                if (LastDay && prevDay < daysInMonth)
                {
                    DateTime dayOfMonth = monthBorder.AddDays(daysInMonth - 1);
                    return dayOfMonth.Add(Time);
                }

                monthBorder = monthBorder.AddMonths(1);
                prevDay = 0;
            }
        }
    }
}
