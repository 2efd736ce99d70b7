namespace AutoGRAPHShell.Modules.ElementSelector
{
    /// <summary>
    /// Order of the files the selector lists: by name ("usual") or by time.
    /// </summary>
    public enum Sort
    {
        Name,
        Time
    }
}
