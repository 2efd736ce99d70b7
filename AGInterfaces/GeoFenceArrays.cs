namespace AGInterfaces
{
    /// <summary>
    /// The geofences a calculation checks the track against, when other than the scheme's own.
    /// </summary>
    public class GeoFenceArrays
    {
        /// <summary>The geofences could not be made into processed areas.</summary>
        public bool asAreasCreateError;
    }
}
