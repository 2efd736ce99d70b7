using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>A parameter with a 32-bit id that other parameters name as their parent (they are shown under it).</summary>
    [Serializable]
    public class DeviceParameterUInt32 : DeviceParameter
    {
        public uint id { get; set; }
    }
}
