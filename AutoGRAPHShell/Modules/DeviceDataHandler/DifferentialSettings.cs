using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>Settings of a parameter computed as the difference of successive values.</summary>
    [Serializable]
    public class DifferentialSettings : TotalSettings
    {
    }
}
