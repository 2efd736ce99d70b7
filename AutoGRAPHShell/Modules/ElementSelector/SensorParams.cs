namespace AutoGRAPHShell.Modules.ElementSelector
{
    /// <summary>
    /// Names of final parameters of a device the element selector reads from its latest data.
    /// </summary>
    public static class SensorParams
    {
        /// <summary>The device's raw (unprocessed) value, copied by the selector's menu.</summary>
        public const string RawValue = "RawValue";
    }
}
