namespace RennoNo.UI.Module.Loading
{
    /// <summary>
    /// The files a device's data folder holds besides its data: the lock file a loading task holds open while it writes
    /// there.
    /// </summary>
    internal static class DeviceFile
    {
        public const string LockFileName = ".lock";
    }
}
