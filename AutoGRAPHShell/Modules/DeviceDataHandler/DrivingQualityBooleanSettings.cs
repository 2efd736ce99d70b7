using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Driving quality rule on a boolean sensor: penalty points are given when the sensor stays in the
    /// given state (on or off) longer than the period while the speed is above the limit.
    /// </summary>
    [Serializable]
    public class DrivingQualityBooleanSettings
    {
        public DrivingQualityBooleanSettings()
        {
        }

        public DrivingQualityBooleanSettings(int periodOfTime, int minSpeedLimit, bool sensorOn, int penaltyPoints)
        {
            PeriodOfTime = periodOfTime;
            MinSpeedLimit = minSpeedLimit;
            SensorOn = sensorOn;
            PenaltyPoints = penaltyPoints;
        }

        public int PeriodOfTime { get; set; }

        public int MinSpeedLimit { get; set; }

        public bool SensorOn { get; set; }

        public int PenaltyPoints { get; set; }
    }
}
