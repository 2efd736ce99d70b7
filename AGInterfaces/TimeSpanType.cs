namespace AGInterfaces
{
    /// <summary>
    /// Which time span is asked for.
    /// </summary>
    public enum TimeSpanType
    {
        Period,
        Trips,
        trips,
        Frame,
        blindZone,
        Endpoint,
        Computed
    }
}
