using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.SerialNumberSelector
{
    /// <summary>
    /// Common settings of one device element: the serial number of the device it stands for
    /// (null while none is chosen). The shell reads it to find the device's data.
    /// </summary>
    [Serializable]
    public class DevComSettings : IAutoGRAPHSettings
    {
        public int? serialNumber;

        public string[] Descriptions => null;
    }
}
