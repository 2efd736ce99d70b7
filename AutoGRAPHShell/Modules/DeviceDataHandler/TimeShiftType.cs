namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>What a time shift of a parameter keeps fixed: the date or the time.</summary>
    public enum TimeShiftType
    {
        Date,
        Time
    }
}
