namespace AutoGRAPHMonitor
{
    /// <summary>
    /// The module's resource strings; each is its own name.
    /// </summary>
    internal static class Locales
    {
        public static string Monitor_PluginDescription => nameof(Monitor_PluginDescription);
    }
}
