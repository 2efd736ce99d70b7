namespace AGInterfaces
{
    /// <summary>
    /// What a settings change did. The two copies of the shell name the same outcomes differently
    /// (Success/OK/Created/Changed, None/NothingChanged); the names are joined here.
    /// </summary>
    public enum SetSettingsResult
    {
        UnknownError = -1,
        None = 0,
        NothingChanged = None,
        Success = 1,
        OK = Success,
        Created = Success,
        Changed = Success
    }
}
