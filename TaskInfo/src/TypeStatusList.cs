namespace TaskInfo
{
    /// <summary>
    /// Layout of the device's status screen list; sent and read back as its number ($AGNSETSTATUSSCREEN).
    /// </summary>
    public enum TypeStatusList { Standard }
}
