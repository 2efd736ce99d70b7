using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.TechControl
{
    /// <summary>
    /// Common settings of the tech control: whether the service runs, and whether the mileages are counted again
    /// every UpdatePeriod (PeriodicUpdate) or when the data change, and the object templates offered for inspection.
    /// </summary>
    [Serializable]
    public class ModComSettings : IAutoGRAPHSettings
    {
        public bool Enabled;

        public bool PeriodicUpdate;

        public TimeSpan UpdatePeriod;

        public InspectedObjectData[] InspectedObjects = new InspectedObjectData[0];

        public string[] Descriptions => null;
    }
}
