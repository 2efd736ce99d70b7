using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.OnlineDeviceProvider
{
    /// <summary>
    /// Individual settings of a device for the online device provider: the device's admin
    /// password (the "adminpass" value of an imported device).
    /// </summary>
    [Serializable]
    public class DevIndSettings : IAutoGRAPHSettings
    {
        public string password;

        public string[] Descriptions => new[] { "Online device provider|Device|the device's admin password" };
    }
}
