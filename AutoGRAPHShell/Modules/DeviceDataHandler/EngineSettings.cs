using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Settings of an engine: its motohours counter and rotations sensor (a device's parameter by its field, or a designer
    /// expression by its guid), how its fuel is counted (the consumption sensor, the norms, the tanks it draws from).
    /// </summary>
    [Serializable]
    public class EngineSettings : BasicSettings
    {
        public ParamType MotohoursIsBaseParam { get; set; }

        public string MotohoursSensorBaseParam { get; set; }

        public Guid MotohoursSensorParamGuid { get; set; }

        public ParamType RotationsIsBaseParam { get; set; }

        public string RotationsBaseParam { get; set; }

        public Guid RotationsParamGuid { get; set; }

        public FuelConsumptionType FuelConsumptionType { get; set; }

        public Guid ConsumptionParamGuid { get; set; }

        public bool ConsumptionOnParks { get; set; }

        public ValueOrReestrParam ConsumptionOnParksNormVoRP { get; set; }

        public ValueOrReestrParam FuelByMovingTimeNormVoRP { get; set; }

        public ValueOrReestrParam FuelByMHNormVoRP { get; set; }

        public ValueOrReestrParam WinterNormOfConsumptionVoRP { get; set; }

        public ValueOrReestrParam SummerNormOfConsumptionVoRP { get; set; }

        public List<Guid> TanksList { get; set; } = new List<Guid>();

        public bool SubtractFuelDownVolume { get; set; }
    }
}
