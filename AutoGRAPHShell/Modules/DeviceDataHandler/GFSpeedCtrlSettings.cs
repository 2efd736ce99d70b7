using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// Common settings of a device group for speed control in geofences; name keeps which editor
    /// of the control sheet was focused, so the sheet opens on it again.
    /// </summary>
    [Serializable]
    public class GFSpeedCtrlSettings : IAutoGRAPHSettings
    {
        public string name { get; set; }

        public string[] Descriptions => null;
    }
}
