namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>How coordinates are written: degrees, degrees and minutes, or degrees, minutes and seconds.</summary>
    public enum CrdFormat
    {
        Degree,
        DegreeMinutes,
        DegreeMinutesSeconds
    }
}
