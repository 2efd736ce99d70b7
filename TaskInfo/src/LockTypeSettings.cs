namespace TaskInfo
{
    /// <summary>
    /// Kind of lock on the device settings (StartConfigDevice.lockTypeSettings, with passwordLockSettings).
    /// </summary>
    public enum LockTypeSettings { No }
}
