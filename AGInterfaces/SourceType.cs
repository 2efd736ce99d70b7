namespace AGInterfaces
{
    /// <summary>
    /// Where the data of a source come from.
    /// </summary>
    public enum SourceType
    {
        Undefined,
        None,
        Unknown,
        File,
        Server,
        Online,
        GPS_148,
        OriginalData,
        GeoFences_via_Report,
        BIN,
        LocalFile,
        BINARY,
        AGREC,
        TechControlOnly,
        Packet,
        DataFile,
        Group,
        Smoothed,
        User,
        OPERATIONAL,
        Archive,
        Man__Client,
        Study,
        Devlog,
        MATCHINGRESULTS,
        HEADERROUTES,
        LocalCompressedFile,
        Route,
        TIME_SERIES,
        Current,
        Geofence,
        Port,
        CAN,
        Scanner,
        GPIO,
        Interface,
        Filesystem2,
        AGMonitor,
        Rtr,
        Trips
    }
}
