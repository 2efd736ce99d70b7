namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>How a consumption is worked out (the consumption designer's first page).</summary>
    public enum ConsumptionType
    {
        /// <summary>By the frequency ranges of a device's parameter, times a coefficient.</summary>
        ByFreq,
        /// <summary>As the difference of the levels in the tanks with adjacent numbers.</summary>
        ByDiff,
        /// <summary>By what is filled from a tank.</summary>
        ByTank
    }
}
