using System;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>
    /// The geofence properties sheet's own setting: the name of the property field last focused, so
    /// the sheet opens on it again.
    /// </summary>
    [Serializable]
    public class GFPropsSettings : AGInterfaces.IAutoGRAPHSettings
    {
        public string[] Descriptions => null;

        public string name;
    }
}
