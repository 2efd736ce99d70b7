using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>Settings of a parameter of a specific (device-defined) kind.</summary>
    [Serializable]
    public class SpecificSettings : TotalSettings
    {
    }
}
