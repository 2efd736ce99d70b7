using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Geofence fixing settings that older schemes keep in a geofence's group settings of the data
    /// handler: the last fixation date (checkDays) and its time (fixationTime). On loading the
    /// constructor moves them into the geofence's LastFix/LastFixTime properties and marks them
    /// converted with fixationTime = -666.
    /// </summary>
    [Serializable]
    public class GFFixingSettings : IAutoGRAPHSettings
    {
        public DateTime checkDays { get; set; }

        public int fixationTime { get; set; } = -666;

        public string[] Descriptions => null;
    }
}
