namespace AutoGRAPHShell.Modules.DataViewer
{
    /// <summary>How the statistic of the entries is grouped: by file, or by kind of entry (the panel's two check items).</summary>
    public enum View
    {
        None,
        File,
        Statistic,
        GridView = File,
        ChartView = Statistic
    }
}
