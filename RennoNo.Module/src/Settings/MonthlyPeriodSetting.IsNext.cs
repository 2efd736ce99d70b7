using System.Linq;

namespace RennoNo.Module.Settings
{
    public partial class MonthlyPeriodSetting
    {
        /// <summary>
        /// The first of MonthDays from fromDay on that the month (daysInMonth days) holds; false when none.
        /// </summary>
        private bool IsNext(uint fromDay, uint daysInMonth, out uint nextDay)
        {
            var days = MonthDays.Where(day => day >= fromDay && day <= daysInMonth).ToArray();
            nextDay = days.Any() ? days.Min() : 0;
            return days.Any();
        }
    }
}
