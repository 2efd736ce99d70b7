using System;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.PropertiesRegistry
{
    /// <summary>
    /// Common settings of a group or element in the properties registry: its registry properties (folders and
    /// values, linked by ID/ParentID).
    /// </summary>
    [Serializable]
    public class GrpComSettings : IAutoGRAPHSettings
    {
        public RegistryProperty[] properties;

        /// <summary>Name of the property focused when the settings were last edited.</summary>
        public string Name;

        public string[] Descriptions => null;
    }
}
