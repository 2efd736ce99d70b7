namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// How the recent (online) data of a device is previewed: over a period set by hand, from a time
    /// of day, or in hourly intervals.
    /// </summary>
    public enum RecentDataPreviewMode
    {
        manually,
        byTime,
        hourlyIntervals
    }
}
