using System;

internal static class DateTimeExtensions
{
    /// <summary>The oldest day still counted as new data: the day the given number of days before this one.</summary>
    public static DateTime GetOldest(this DateTime day, int days) => day.AddDays(-days);
}
