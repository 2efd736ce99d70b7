namespace AutoGRAPHShell.Modules.TimeSpanSelector
{
    /// <summary>
    /// Captions of the time span selector's period list. Each holds its own name until the
    /// shell's translation replaces it.
    /// </summary>
    public static class TranslatableElements
    {
        public static string TimeSpanSelectorCustomItem = nameof(TimeSpanSelectorCustomItem);
        public static string TimeSpanSelectorYesterdayItem = nameof(TimeSpanSelectorYesterdayItem);
        public static string TimeSpanSelectorTodayItem = nameof(TimeSpanSelectorTodayItem);
        public static string TimeSpanSelectorThisWeekItem = nameof(TimeSpanSelectorThisWeekItem);
        public static string TimeSpanSelectorThisMonthItem = nameof(TimeSpanSelectorThisMonthItem);
        public static string TimeSpanSelectorCurrentHourItem = nameof(TimeSpanSelectorCurrentHourItem);
        public static string TimeSpanSelectorLast24hoursItem = nameof(TimeSpanSelectorLast24hoursItem);
        public static string TimeSpanSelectorLastWeekItem = nameof(TimeSpanSelectorLastWeekItem);
        public static string TimeSpanSelectorLastMonthItem = nameof(TimeSpanSelectorLastMonthItem);
        public static string TimeSpanSelectorLastHourItem = nameof(TimeSpanSelectorLastHourItem);
        public static string TimeSpanSelectorCurrentDayItem = nameof(TimeSpanSelectorCurrentDayItem);
        public static string TimeSpanSelectorCurrentWeekItem = nameof(TimeSpanSelectorCurrentWeekItem);
        public static string TimeSpanSelectorCurrentMonthItem = nameof(TimeSpanSelectorCurrentMonthItem);
    }
}
