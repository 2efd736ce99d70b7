using System;
using AGInterfaces;

namespace AutoGRAPHShell
{
    /// <summary>The stored settings one module keeps for one element or group.</summary>
    public class CustomSettingsStore
    {
        public Guid ModuleGuid { get; set; }

        public string ModuleName { get; set; }

        public AutoGRAPHSettings[] NewSettings { get; set; }
    }
}
