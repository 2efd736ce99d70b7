namespace AutoGRAPHShell.Modules.ElementSelector
{
    /// <summary>Whether a device selector groups its devices by the groups list of its common settings.</summary>
    public enum Grouping
    {
        No,
        By
    }
}
