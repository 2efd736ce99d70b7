using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Driving-quality settings of a numeric value (speed, an acceleration, a device parameter): how long the value
    /// must stay in a band to count, the speed below which it isn't watched, and the bands with their penalty points.
    /// </summary>
    [Serializable]
    public class DrivingQualityNumericSettings
    {
        public int PeriodOfTime { get; set; }

        public int MinSpeedLimit { get; set; }

        public List<ViolationLimit> ViolationLimits { get; set; } = new List<ViolationLimit>();
    }
}
