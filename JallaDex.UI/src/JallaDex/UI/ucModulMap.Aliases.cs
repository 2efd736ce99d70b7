namespace JallaDex.UI
{
    public partial class ucModulMap
    {
        // The module sets the callbacks under the names it knows them by; the panel raises them under these.
        internal MapDisplayOption RefreshCarsRequested;
        private MapDisplayOption VehicleViewChanged => RefreshCarsRequested;
        internal GeoFenceCallback GeoFenceModeSelected { get => GeoFenceSelected; set => GeoFenceSelected = value; }
    }
}
