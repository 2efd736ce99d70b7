namespace AutoGRAPHFinder
{
    /// <summary>
    /// How the finder chooses its search period: typed by hand (Custom) or worked out from the
    /// current time by the panel's Mode_* methods. Kept in the finder's settings.
    /// </summary>
    public enum TimeSpanModeFinder
    {
        Custom,
        Hours1,
        Hours3,
        Today,
        Yesterday,
        Week,
        Month,
        DayWeek,
        Monday,
        SinceWeekStarting
    }
}
