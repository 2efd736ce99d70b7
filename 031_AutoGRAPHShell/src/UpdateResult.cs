using AutoGRAPHShell.UI.Classes.AutoUpdater;
using System;

internal sealed class UpdateResult
{
    internal readonly PanelKind Status;
    internal Exception Error = null;
    internal VersionApplication Version;

    internal UpdateResult(PanelKind respons)
    {
        this.Status = respons;
    }
}
