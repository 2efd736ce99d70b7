using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Common settings of a device element: the fixed coordinates it stands at and the format they
    /// are entered in.
    /// </summary>
    [Serializable]
    public class ElmDevComSettings : IAutoGRAPHSettings
    {
        public double longitude { get; set; }

        public double latitude { get; set; }

        public CrdFormat crdFormat { get; set; } = CrdFormat.Degree;

        public string[] Descriptions => null;
    }
}
