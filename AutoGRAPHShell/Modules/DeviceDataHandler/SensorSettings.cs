using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Settings of a sensor part: whether the sensor is on or off and, when compared, the comparison and its value (what it
    /// is read from and the expression's minimum and maximum are the base's).
    /// </summary>
    [Serializable]
    public class SensorSettings : BasicSettings
    {
        public bool SensorOn { get; set; }

        public bool IsCompared { get; set; }

        public AGInterfaces.Operator CompareOperator { get; set; }

        public ValueOrReestrParam ValueOrReestrParamCompared { get; set; }
    }
}
