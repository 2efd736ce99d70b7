namespace AGInterfaces
{
    /// <summary>How a parameter is taken when a parameter package is applied: kept the same, added, or made new.</summary>
    public enum PackageUpdate
    {
        Same,
        Add,
        New
    }
}
