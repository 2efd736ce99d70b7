namespace JallaDex
{
    /// <summary>The geofence viewer the map recommends for a geofence selector property (the shell's module class of that name).</summary>
    public static class setModuleGeoFenceViewer
    {
        public const string FactoryName = "GeoFenceSelector";
    }
}
