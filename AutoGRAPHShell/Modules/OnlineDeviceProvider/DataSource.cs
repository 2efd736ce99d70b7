namespace AutoGRAPHShell.Modules.OnlineDeviceProvider
{
    /// <summary>
    /// Where a group's device data comes from: a folder of files, or the data server's data or data
    /// channel.
    /// </summary>
    public enum DataSource
    {
        FileSystem,
        Data,
        DataChannel,
        Folder = FileSystem
    }
}
