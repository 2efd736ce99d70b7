using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// A group of the parameters computed from a device's data (DeviceParameter derives from it for
    /// the parameters themselves): its name, by which parameters refer to it, and its caption.
    /// </summary>
    [Serializable]
    public class DeviceParametersGroup
    {
        public string name { get; set; }

        public string caption { get; set; }
    }
}
