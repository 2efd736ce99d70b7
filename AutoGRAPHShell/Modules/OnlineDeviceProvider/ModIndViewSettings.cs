using System;
using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.OnlineDeviceProvider
{
    /// <summary>
    /// Logins of the provider, keyed by server end point (HostEndPoint.ToString()): the saved ones,
    /// and the servers whose login the user canceled in this session (not saved).
    /// </summary>
    [Serializable]
    public class ModIndViewSettings : IAutoGRAPHSettings
    {
        public SortedDictionary<string, ModIndSettingUserPass> Saved = new SortedDictionary<string, ModIndSettingUserPass>();

        [NonSerialized]
        private Dictionary<string, ModIndSettingUserPass> canceled;

        public Dictionary<string, ModIndSettingUserPass> Canceled
        {
            get { return canceled ?? (canceled = new Dictionary<string, ModIndSettingUserPass>()); }
        }

        /// <summary>The photo panel shows the server tab (else the device tab).</summary>
        public bool ServerPanelSelected;
        public bool ServerPanelIsGrouped;
        public bool DevicePanelIsGrouped;
        /// <summary>The photo panel asks for info pictures (else observation pictures).</summary>
        public bool IsInfoSelected;

        public string[] Descriptions => null;
    }
}
