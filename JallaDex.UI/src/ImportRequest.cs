/// <summary>
/// Bundles the session, the transfer items, a target path and the selected names into one object,
/// with each field set directly from the constructor arguments.
/// </summary>
class ImportRequest
{
    #region Var
    internal ToggleState Session;
    internal FileTransferItem[] Files;
    internal string TargetPath;
    internal string[] SelectedNames;
    #endregion
    internal ImportRequest(ToggleState session, FileTransferItem[] files, string targetPath, string[] selectedNames)
    {
        this.Session = session;
        this.Files = files;
        this.TargetPath = targetPath;
        this.SelectedNames = selectedNames;
    }
}
/// <summary>
/// Carries a map name, an output path, a revision number and an owner. The constructor copies each
/// argument unchanged and performs no validation.
/// </summary>
class MapExportOptions
{
    #region Var
    internal string MapName;
    internal string OutputPath;
    internal int Revision;
    internal ToggleState Owner;
    #endregion
    internal MapExportOptions(ToggleState owner, string mapName, string outputPath, int revision)
    {
        this.Owner = owner;
        this.OutputPath = outputPath;
        this.MapName = mapName;
        this.Revision = revision;
    }
}
