namespace AutoGRAPHShell.Modules.TechControl
{
    /// <summary>
    /// Where the mileage calculation of a device stands.
    /// </summary>
    public enum InspectionCalcStatus
    {
        /// <summary>The device has no tech control settings: nothing is calculated.</summary>
        NotApplicable,
        Queued,
        Calculating,
        Completed
    }
}
