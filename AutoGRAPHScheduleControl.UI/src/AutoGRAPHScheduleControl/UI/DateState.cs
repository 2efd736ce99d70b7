namespace AutoGRAPHScheduleControl.UI
{
    /// <summary>
    /// How an actual time of a rule compares with its planned time. The matching code sets
    /// Before/After/NotApplicable; the painters colour them as Early/Later/Unknown, the same states
    /// under those names.
    /// </summary>
    public enum DateState
    {
        Unknown,
        Early,
        Later,
        NotApplicable = Unknown,
        Before = Early,
        After = Later
    }
}
