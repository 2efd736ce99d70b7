using System;
using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Settings of a device group for computing parameters: its groups of parameters and the
    /// parameters, each group followed by the parameters it holds.
    /// </summary>
    [Serializable]
    public class CalcPrmsSettings : IAutoGRAPHSettings
    {
        public List<DeviceParametersGroup> parameters { get; set; } = new List<DeviceParametersGroup>();

        public string[] Descriptions => null;
    }
}
