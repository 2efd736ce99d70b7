using System;

namespace AGInterfaces
{
    /// <summary>
    /// A route of a device: its caption and the geofences it passes.
    /// </summary>
    [Serializable]
    public class DevPrmsRouteInfo
    {
        public Guid guid;
        public string caption;
        public Guid[] geoFences;
    }
}
