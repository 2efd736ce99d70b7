using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>A geofence's common settings in the handler: the number of its type (0: any type).</summary>
    [Serializable]
    public class ElmGFComSettings : IAutoGRAPHSettings
    {
        public int type { get; set; }

        public string[] Descriptions => null;
    }
}
