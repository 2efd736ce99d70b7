namespace AutoGRAPHScheduleControl.UI
{
    /// <summary>
    /// State of a schedule rule after a check against the trips. The painters and batches read the
    /// states as Unknown/Fail/InProgress/OK; the matching code sets them as NotApplicable (the rule's
    /// end lies beyond the sampled data, so it is still running), Changed (no actual start known) and
    /// NotChanged (start and end judged), which are the same states under those names.
    /// </summary>
    public enum RuleState
    {
        Unknown,
        Fail,
        InProgress,
        OK,
        NotApplicable = InProgress,
        Changed = Unknown,
        NotChanged = OK
    }
}
