using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Settings of a sensor part: whether the sensor is on or off, the expression (or the device's parameter, by its
    /// field) it is read from, the expression's minimum and maximum and, when compared, the comparison and its value.
    /// </summary>
    [Serializable]
    public class SensorSettings : BasicSettings
    {
        public bool SensorOn { get; set; }

        public ParamType IsBaseParam { get; set; }

        public string BaseParamField { get; set; }

        public Guid ExpressionGuid { get; set; }

        public ValueOrReestrParam ValueOrReestrParam1 { get; set; }

        public ValueOrReestrParam ValueOrReestrParam2 { get; set; }

        public bool IsCompared { get; set; }

        public AGInterfaces.Operator CompareOperator { get; set; }

        public ValueOrReestrParam ValueOrReestrParamCompared { get; set; }
    }
}
