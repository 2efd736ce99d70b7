namespace AutoGRAPHDashboard.UI
{
    /// <summary>
    /// Names of gauge elements the dashboard looks for in a gauge taken from a preset.
    /// </summary>
    internal static class GaugeLabelsHelper
    {
        /// <summary>
        /// Name of a preset's extra labels scale; the panel takes it out of a new circular gauge so
        /// that its first remaining scale is the value scale.
        /// </summary>
        public const string MainScaleName = "MainScale";
    }
}
