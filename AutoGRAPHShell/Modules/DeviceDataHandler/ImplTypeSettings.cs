using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>An implement switch group's type: the number of its implement type (0: any type).</summary>
    [Serializable]
    public class ImplTypeSettings : IAutoGRAPHSettings
    {
        public int type { get; set; }

        public string[] Descriptions => null;
    }
}
