namespace AutoGRAPHDashboard.UI
{
    /// <summary>
    /// Names shared by the dashboard panel and its customization form.
    /// </summary>
    internal static class DashboardStaticRepository
    {
        /// <summary>
        /// Name of the label the panel adds to every gauge to carry its caption (divider, unit and
        /// text).
        /// </summary>
        public const string CaptionName = "CustomLabel";
    }
}
