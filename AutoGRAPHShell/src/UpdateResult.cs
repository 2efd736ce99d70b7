/*
 * Holds the outcome of one update check: a status code, an optional error and the remote version
 * read.
 */
using AutoGRAPHShell.UI.Classes.AutoUpdater;
using System;

internal sealed class UpdateResult
{
    internal readonly UpdateResultCode Status;
    internal Exception Error = null;
    internal VersionApplication Version;

    internal UpdateResult(UpdateResultCode respons)
    {
        this.Status = respons;
    }
}
