namespace AutoGRAPHShell.Modules.OnlineDeviceProvider
{
    /// <summary>
    /// How the provider panel shows its servers: one list of server panels, or one tab per server
    /// (the group default, ModComSettings.viewMode = 1).
    /// </summary>
    public enum ViewMode
    {
        List,
        TabList
    }
}
