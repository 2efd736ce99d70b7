namespace AutoGRAPHScheduleControl.UI
{
    /// <summary>
    /// Place of a rule in its batch: an ordinary visit, or the first or last visit of the batch
    /// (marked on the batch bar).
    /// </summary>
    public enum SCRuleType
    {
        Normal,
        First,
        Last
    }
}
