/// <summary>
/// What a check for updates found (UpdateResult.Status). The checker and the updater window name the same
/// outcomes differently; the second names are the same values.
/// </summary>
internal enum UpdateResultCode
{
    NoUpdates,
    UpdatesAvailable,
    ConnectionFailed,
    CorruptedFile,
    Canceled,

    /// <summary>No newer package (or no update source set).</summary>
    NoNewVersion = NoUpdates,

    /// <summary>A package newer than the installed one.</summary>
    NewVersionAvailable = UpdatesAvailable,

    /// <summary>The update source can't be used or holds no packages.</summary>
    NotAvailable = ConnectionFailed,

    /// <summary>Reading the source's version file failed.</summary>
    Failed = CorruptedFile,

    /// <summary>The check was called off.</summary>
    Cancelled = Canceled
}
