using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Settings of the designer's driving-quality part: what is watched (speed, the accelerations, device
    /// parameters by name), how the points are averaged and the point limits of each grade.
    /// </summary>
    [Serializable]
    public class DrivingQualitySettings : BasicSettings
    {
        public bool DrivingQualityEnabled { get; set; }

        public bool SpeedControlEnabled { get; set; }

        public bool AggressiveDrivingControlEnabled { get; set; }

        public bool AveragingByTime { get; set; }

        public int AveragingInHours { get; set; }

        public int AveragingInKM { get; set; }

        public int IdealPointsLimit { get; set; }

        public int GoodPointsLimit { get; set; }

        public int NormalPointsLimit { get; set; }

        public int BadPointsLimit { get; set; }

        public DrivingQualityNumericSettings SpeedDrivingQualitySettings { get; set; }

        public DrivingQualityNumericSettings AccelerationDrivingQualitySettings { get; set; }

        public DrivingQualityNumericSettings DecelerationDrivingQualitySettings { get; set; }

        public DrivingQualityNumericSettings LateralDrivingQualitySettings { get; set; }

        public DrivingQualityNumericSettings VerticalDrivingQualitySettings { get; set; }

        /// <summary>The numeric device parameters watched, by parameter name.</summary>
        public Dictionary<string, DrivingQualityNumericSettings> NumericParametersSettings { get; set; } = new Dictionary<string, DrivingQualityNumericSettings>();

        /// <summary>The boolean device parameters (sensors) watched, by parameter name.</summary>
        public Dictionary<string, DrivingQualityBooleanSettings> BooleanParametersSettings { get; set; } = new Dictionary<string, DrivingQualityBooleanSettings>();

        /// <summary>A watched parameter was renamed: its settings are kept under the new name.</summary>
        public void UpdateSettingsAfterParameterRename(string oldName, string newName)
        {
            if (oldName == null || newName == null || oldName == newName)
                return;
            Rename(NumericParametersSettings, oldName, newName);
            Rename(BooleanParametersSettings, oldName, newName);
        }

        private static void Rename<T>(Dictionary<string, T> settings, string oldName, string newName)
        {
            T value;
            if (settings == null || !settings.TryGetValue(oldName, out value))
                return;
            settings.Remove(oldName);
            settings[newName] = value;
        }
    }
}
