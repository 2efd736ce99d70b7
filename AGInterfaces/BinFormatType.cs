namespace AGInterfaces
{
    /// <summary>
    /// Format of the binary data of a source.
    /// </summary>
    public enum BinFormatType
    {
        NONE,
        GUR,
        Raw,
        Processed,
        AUTO,
        Latest,
        WrappedRouteData,
        Auto,
        GGF,
        MatchingResults,
        Compressed,
        PackageData2AutoGRAPH11,
        PackageData1,
        PKT,
        RDZ,
        RDS,
        CBin,
        AGMonitor,
        Format12,
        Format16,
        Undefined,
        AFFruits,
        AFBatch,
        ANTARES
    }
}
