namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>Whether stops found in the data are searched for parkings: off, by stop or by park issue.</summary>
    public enum ParksSearch
    {
        Off,
        StopIssue,
        ParkIssue
    }
}
