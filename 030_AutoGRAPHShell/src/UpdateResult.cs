/*
 * Holds the outcome of an update run: the packages involved, whether a restart is needed, and an
 * error that stays null unless one is passed.
 */
using System;
using System.Collections.Generic;
using AutoGRAPHShell.UI.Classes.AutoUpdater;

internal sealed class UpdateResult
{
    internal readonly List<VersionApplicationPackage> Packages;

    internal readonly bool RequiresRestart;

    internal readonly Exception Error;

    internal UpdateResult(List<VersionApplicationPackage> packages, bool requiresRestart, Exception error = null)
    {
        Packages = packages;
        RequiresRestart = requiresRestart;
        Error = error;
    }
}
