using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.OnlineDeviceProvider
{
    /// <summary>
    /// The online device provider's common settings: how its panel shows the loaders (a ViewMode).
    /// </summary>
    [Serializable]
    public class ModComSettings : IAutoGRAPHSettings
    {
        public int viewMode;

        public string[] Descriptions => null;
    }
}
