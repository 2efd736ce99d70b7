namespace AutoGRAPHShell.Modules.ElementSelector
{
    /// <summary>How a device selector shows its devices: a flat table, or the tree of groups (directories).</summary>
    public enum View
    {
        Table,
        Dir
    }
}
