using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// The routes set for one device.
    /// </summary>
    [Serializable]
    public class RoutesSettings : AGInterfaces.IAutoGRAPHSettings
    {
        public string[] Descriptions => null;

        public List<Route> RoutesList { get; set; } = new List<Route>();
    }
}
