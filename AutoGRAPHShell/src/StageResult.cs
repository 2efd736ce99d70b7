/// <summary>
/// Carries the outcome of staging update packages: the package list, a forced flag and an exception
/// that defaults to null, all set once by the constructor and never reassigned.
/// </summary>
internal sealed class StageResult
    {
        internal readonly System.Collections.Generic.List<AutoGRAPHShell.UI.Classes.AutoUpdater.VersionApplicationPackage> Packages;
        internal readonly bool Forced;
        internal readonly System.Exception Error;

        internal StageResult(System.Collections.Generic.List<AutoGRAPHShell.UI.Classes.AutoUpdater.VersionApplicationPackage> packages,
            bool forced, System.Exception error = null)
        {
            Packages = packages;
            Forced = forced;
            Error = error;
        }
    }
