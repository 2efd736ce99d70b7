using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Settings of the speed part of the common group: the speed limit and how long it must be passed to be fixed, whether
    /// the external base is used, and the speed control in the chosen geofences (by the expressions' guids) and geofence
    /// kinds, with or without implements.
    /// </summary>
    [Serializable]
    public class SpeedSettings : BasicSettings
    {
        public decimal MaximumLimit { get; set; }

        public bool ControlMinSpeedInGF { get; set; }

        public bool UseExternalBase { get; set; }

        public List<Guid> GeoFencesList { get; set; } = new List<Guid>();

        public List<int> GeoFencesTypesList { get; set; } = new List<int>();

        public bool ControlMinSpeedWithImplements { get; set; }

        public int FixationTime { get; set; }
    }
}
