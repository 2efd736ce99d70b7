namespace AGInterfaces
{
    /// <summary>What a calculation has finished, as its progress reports say: nothing yet, the resources it reads, all.</summary>
    public enum ReportOperations
    {
        None,
        ResourcesCompleted,
        Completed,
        Empty = None
    }
}
