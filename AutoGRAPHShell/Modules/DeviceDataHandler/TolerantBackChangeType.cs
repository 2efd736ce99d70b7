namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>What a parameter falls back to when a value goes back: nothing, or the last value.</summary>
    public enum TolerantBackChangeType
    {
        None,
        LastValue,
        /// <summary>A change back is tolerated when it is greater (raising) or less (lowering) than the set value.</summary>
        Bigger
    }
}
