namespace AGInterfaces
{
    /// <summary>Kind of a span a player may skip: no trip, no data (blind) or parking.</summary>
    public enum ReportTimeSpanType
    {
        noTrip,
        blind,
        park
    }
}
