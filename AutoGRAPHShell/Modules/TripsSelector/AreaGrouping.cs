namespace AutoGRAPHShell.Modules.TripsSelector
{
    /// <summary>How the processed areas are grouped in the areas mode: by geofence, collection, implement or module.</summary>
    public enum AreaGrouping
    {
        ByGeofence,
        ByCollection,
        Implement,
        Module
    }
}
