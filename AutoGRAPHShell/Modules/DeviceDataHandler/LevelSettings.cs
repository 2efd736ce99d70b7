using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>Settings of a level part of a designer wizard page (fuel level, pressure, rotation, level): the kind of group it
    /// belongs to, how a sensor's level is taken and the correction of a device's parameter.</summary>
    [Serializable]
    public class LevelSettings : BasicSettings
    {
        public ParamGroupType paramGroupType { get; set; }

        /// <summary>How a level read from a sensor is taken: flags or interpolated values.</summary>
        public LevelType levelType { get; set; }

        /// <summary>The correction of a device's parameter: value = (parameter + offset) * coefficient / divisor.</summary>
        public ValueOrReestrParam OffsetVoRP { get; set; }

        public ValueOrReestrParam CoefficientVoRP { get; set; }

        public decimal Divisor { get; set; } = 1m;
    }
}
