namespace AutoGRAPHMonitor.UI
{
    /// <summary>
    /// Marks in the event grid and the journal: the monitoring started or stopped.
    /// </summary>
    public enum EventType
    {
        Start = 1,
        Stop = 2
    }
}
