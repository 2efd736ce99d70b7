namespace AGInterfaces
{
    /// <summary>
    /// The geofences a calculation checks the track against, when other than the scheme's own.
    /// </summary>
    public class GeoFenceArrays
    {
    }
}
