namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Which joining operators a part of a condition tree may take: the first part takes none, a part
    /// under an "and" group only "and", a leaf or an undetermined part either.
    /// </summary>
    public enum OperatorType
    {
        Undetermined,
        FirstTerminal,
        Leaf,
        And
    }
}
