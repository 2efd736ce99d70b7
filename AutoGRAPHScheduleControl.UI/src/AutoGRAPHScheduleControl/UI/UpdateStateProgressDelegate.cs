namespace AutoGRAPHScheduleControl.UI
{
    /// <summary>
    /// Progress of a rule check: done of total containers checked.
    /// </summary>
    public delegate void UpdateStateProgressDelegate(int done, int total);
}
