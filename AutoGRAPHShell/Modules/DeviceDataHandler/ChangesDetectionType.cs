namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>How changes of a parameter are detected: not at all, by analog or discrete input, fast switching, by a change of direction or of kind.</summary>
    public enum ChangesDetectionType
    {
        None,
        ChangesDetectionType_AI,
        ChangesDetectionType_DI,
        ChangesDetectionType_FastSwitch,
        ChangeWay,
        ChangeType,
        /// <summary>A tank's raising or lowering: by the deviation from the values before it, from their moving average, or past their bounds.</summary>
        WithDeviation,
        WithMoving,
        WithMaxMinvalues
    }
}
