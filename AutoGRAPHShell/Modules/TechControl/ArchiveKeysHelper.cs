namespace AutoGRAPHShell.Modules.TechControl
{
    /// <summary>
    /// Names of the service values kept among the mileages that are not parameters of the device: they are not shown.
    /// </summary>
    public static class ArchiveKeysHelper
    {
        /// <summary>The time of the last maintenance (the inspection form leaves it out too).</summary>
        public const string DevicePrmHack7 = "TimeOfLastTO";
    }
}
