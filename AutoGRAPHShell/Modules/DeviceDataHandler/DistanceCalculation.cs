namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>What the distance is counted by: stop issue or park issue.</summary>
    public enum DistanceCalculation
    {
        StopIssue,
        ParkIssue
    }
}
