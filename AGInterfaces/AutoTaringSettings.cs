using System;

namespace AGInterfaces
{
    /// <summary>What a tare table was last filled from automatically: the device input and the period (UTC) read.</summary>
    [Serializable]
    public class AutoTaringSettings
    {
        public DeviceInput DeviceInput { get; set; }

        public DateTime TaringPeriodStart { get; set; }

        public DateTime TaringPeriodEnd { get; set; }
    }
}
