using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.PropertiesRegistry
{
    /// <summary>
    /// Module-common settings of the properties registry: the time of day a value table's new entry
    /// starts and ends at by default.
    /// </summary>
    [Serializable]
    public class ModComSettings : IAutoGRAPHSettings
    {
        public TimeSpan defaultTimeStartProp;

        public TimeSpan defaultTimeEndProp;

        public string[] Descriptions => null;
    }
}
