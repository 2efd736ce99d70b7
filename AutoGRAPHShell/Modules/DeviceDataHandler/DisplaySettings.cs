using System;
using System.Collections.Generic;
using AGInterfaces.Classes;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>Settings of a parameter shown as stripes (ranges of values drawn in their colours).</summary>
    [Serializable]
    public class DisplaySettings : TotalSettings
    {
        public List<DisplaySettingsStripe> Strips = new List<DisplaySettingsStripe>();
    }
}
