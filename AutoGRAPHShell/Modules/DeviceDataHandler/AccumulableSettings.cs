using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>Settings of a parameter that accumulates (a counter): whether its values are limited.</summary>
    [Serializable]
    public class AccumulableSettings : TotalSettings
    {
        public bool limitation;
    }
}
