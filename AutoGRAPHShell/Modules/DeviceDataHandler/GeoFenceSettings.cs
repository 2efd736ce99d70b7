using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Settings of a geofence parameter: the geofences checked (by their guids) or the scheme property that lists them,
    /// whether overlapping geofences are all counted, and whether routes are detected.
    /// </summary>
    [Serializable]
    public class GeoFenceSettings : BasicSettings
    {
        public bool ByProperty { get; set; }

        public List<Guid> GFGuidList { get; set; } = new List<Guid>();

        public string PropertyName { get; set; }

        public bool supportOverlays { get; set; }

        public bool detectRoutes { get; set; }
    }
}
