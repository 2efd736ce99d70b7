namespace AutoGRAPHShell
{
    /// <summary>
    /// How the current scheme is saved (AppState.SaveCurrentScheme): Unknown is the ordinary save, which
    /// overwrites a stored scheme; SaveAs asks for a new name; the other values name the caller's reason.
    /// </summary>
    public enum SchemeSaveMode
    {
        Unknown,
        SaveAs,
        Save,
        Full,
        Auto,
        Automatic,
        Scheme,
        SyncOnly,
        SaveAndWriteDevice
    }
}
