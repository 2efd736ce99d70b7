using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Settings of a consumption part: the device's counter (by its field) or the expression it is counted from, the
    /// expression's minimum and maximum and, for a counter, the impulses per unit and the coefficient.
    /// </summary>
    [Serializable]
    public class ConsumptionSettings : BasicSettings
    {
        public ParamType IsBaseParam { get; set; }

        public string BaseParamField { get; set; }

        public Guid ExpressionGuid { get; set; }

        public ValueOrReestrParam ValueOrReestrParam1 { get; set; }

        public ValueOrReestrParam ValueOrReestrParam2 { get; set; }

        public ValueOrReestrParam NumberOfImpulsesPerUnitVoRP { get; set; }

        public ValueOrReestrParam CoefficientVoRP { get; set; }
    }
}
