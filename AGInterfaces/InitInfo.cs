using System;

namespace AGInterfaces
{
    /// <summary>
    /// Starting data of a calculation: time zone of the device, and statuses that come from data
    /// filtering (gfArray) and from video analysis (dvArray).
    /// </summary>
    public class InitInfo
    {
        public TimeZoneInfo timeZoneInfo;
        public DevSwitchPrmStatusInfo[] gfArray;
        public DevSwitchPrmStatusInfo[] dvArray;
        /// <summary>
        /// Statuses of the geofences the report was asked about, by geofence guid; empty when the
        /// device met none of them in the period.
        /// </summary>
        public System.Collections.Generic.Dictionary<Guid, DevSwitchPrmStatusInfo> gfStatuses;
        /// <summary>The module that calculates the processed areas (it writes their binding files).</summary>
        public IProcessedAreaCalculation AreaCalculation;
        /// <summary>The geofences the track is checked against.</summary>
        public GeoFenceArrays geoFenceArrays = new GeoFenceArrays();
        /// <summary>The elements the statuses' IDs name, by kind (null when the calculation had none).</summary>
        public IElements Devices;
        public IElements GeoFences;
        public IElements Drivers;
        public IElements Implements;
        public IElements Tasks;
    }
}
