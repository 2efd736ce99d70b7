/*
 * Computes the next run for a weekly schedule at Time: the next chosen weekday strictly after
 * prev's weekday, wrapping round to the earliest chosen one. The time of day in prev is ignored,
 * and an empty WeekDays gives DateTime.MaxValue.
 */
using System;
using System.Linq;

namespace RennoNo.Module.Settings
{
    public class WeeklyPeriodSetting : IPeriodSetting
    {
        private TimeSpan time;
        public TimeSpan Time { get => time;
            set => time = value; }

        private DayOfWeek[] weekDays;
        public DayOfWeek[] WeekDays { get => weekDays;
            set => weekDays = value; }

        public DateTime CalcNextRunDateTime(DateTime prev)
        {
            // The body returns on its first pass, so this acts as an if, and an empty WeekDays
            // falls through to DateTime.MaxValue.
            while (WeekDays.Any())
            {
                DayOfWeek lastWeekDay = prev.DayOfWeek;

                int daysTillNextThisWeek = GetTills(lastWeekDay);

                DateTime nextDate = prev.Date.AddDays(daysTillNextThisWeek);
                return nextDate.Add(Time);
            }
            return DateTime.MaxValue;
        }

        private int GetTills(DayOfWeek lastWeekDay)
        {
            DayOfWeek nextWeekDay = GetNextThisWeek(lastWeekDay);

            if (nextWeekDay > lastWeekDay)
            {
                return nextWeekDay - lastWeekDay;
            }

            // Wraps into the next week. Prev Friday (5) with next Monday (1) gives 7 - 4 = 3, and
            // a single chosen day equal to prev's weekday gives 7.
            return 7 - (lastWeekDay - nextWeekDay);
        }

        private DayOfWeek GetNextThisWeek(DayOfWeek prev)
        {
            // Only days strictly after prev count, so prev's own weekday is never chosen within
            // the same week.
            DayOfWeek[] daysAfter = WeekDays.Where(dow => dow > prev).ToArray();
            DayOfWeek res;

            if (!daysAfter.Any())
            {
                res = WeekDays.Min();
            }
            else
            {
                res = daysAfter.Min();
            }

            return res;
        }
    }
}
