using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>Group common settings of the data handler for geofences: the style the geofences of the group are drawn with.</summary>
    [Serializable]
    public class GFStyleSettings : IAutoGRAPHSettings
    {
        public GFStyleSettings()
        {
            Style = new AgGeoFenceStyle();
        }

        public GFStyleSettings(AgGeoFenceStyle style)
        {
            Style = style;
        }

        public AgGeoFenceStyle Style { get; set; }

        public string[] Descriptions => null;
    }
}
