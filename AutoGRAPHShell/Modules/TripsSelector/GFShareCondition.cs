namespace AutoGRAPHShell.Modules.TripsSelector
{
    /// <summary>
    /// When a geofence splits a trip: on passing it, or on going to it and back once, twice, twice within the set
    /// time, or one and a half times.
    /// </summary>
    public enum GFShareCondition
    {
        Forward,
        OneRev,
        TwoRev,
        TwoRevIn21,
        OneAndHalfRev
    }
}
