namespace AutoGRAPHShell.Modules.TimeSpanSelector
{
    /// <summary>
    /// How the time span selector computes its period. The values index the panel's array of
    /// period methods (TimeSpanSelectorPanel), so Custom is 0 and the order must stay.
    /// </summary>
    public enum TimeSpanMode
    {
        /// <summary>The dates the user entered.</summary>
        Custom,
        /// <summary>From the start of the current hour to the end of today.</summary>
        Today,
        /// <summary>The whole of today.</summary>
        CurrentDay,
        /// <summary>From the first day of this week to the end of today.</summary>
        ThisWeek,
        /// <summary>From the first day of this month to the end of today.</summary>
        ThisMonth,
        /// <summary>The last 60 minutes up to the end of today.</summary>
        CurrentHour,
        /// <summary>The last 24 hours up to the end of today.</summary>
        Last24Hours,
        /// <summary>The last seven days, today included.</summary>
        LastWeek,
        /// <summary>The last month, today included.</summary>
        LastMonth,
        /// <summary>The previous whole hour.</summary>
        LastHour,
        /// <summary>The whole of yesterday.</summary>
        Yesterday,
        /// <summary>The week before this one.</summary>
        CurrentWeek,
        /// <summary>The month before this one.</summary>
        CurrentMonth
    }
}
