namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// Operation a process with raised rights is started for.
    /// </summary>
    public enum UACOperationType
    {
        Delete,
        DeleteDirectory,
        Move,
        UnzipToFolder,
        ExtractAxz
    }
}
