using System;
using System.Collections.Generic;

namespace AutoGRAPHShell.Modules.DeviceDataHandler
{
    /// <summary>Settings of a switch (on/off) parameter: the statuses shown while it is on and while it is off.</summary>
    [Serializable]
    public class SwitchSettings : TotalSettings
    {
        public List<SwitchStatusProps> onStatuses = new List<SwitchStatusProps>();

        public List<SwitchStatusProps> offStatus = new List<SwitchStatusProps>();
    }
}
