namespace AutoGRAPHShell
{
    /// <summary>
    /// Why a scheme is being opened; AppState.ImportSchemeAsync and the scheme controller act on it
    /// (Default restores the last desktop, Normal records the scheme as recently used).
    /// </summary>
    public enum SchemeOpenMode
    {
        Default,
        Normal,
        Standard,
        Open,
        Reopen,
        Reload,
        Restore,
        Update,
        UpdateFirmware,
        WithCopy,
        SomeSchemeSave,
        LostUsbConnection
    }
}
