namespace AutoGRAPHShell.Modules.TripsSelector
{
    /// <summary>
    /// How the processed-area calculation of the trips ended: done, with all maps or none loaded, or what it waits for
    /// (a geofence selector linked, geofences chosen, an implement or an option set) or failed on.
    /// </summary>
    public enum AreaCalcResult
    {
        NoError,
        AllMapsLoaded,
        MapsNotLoded,
        EmptyMaps,
        EmptyAreas,
        NoAreas,
        NoImplement,
        CreateError,
        CurrZoomCantCalc,
        Elapsed,
        NeedLinkGeoFenceSelector,
        linkAreaSelector = NeedLinkGeoFenceSelector,
        NeedChooseGeoFences,
        chooseGeoFences = NeedChooseGeoFences,
        NeedSetImplement,
        setImplement = NeedSetImplement,
        NeedSetOption,
        setOption = NeedSetOption
    }
}
