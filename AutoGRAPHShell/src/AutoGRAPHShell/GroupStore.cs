using System;

namespace AutoGRAPHShell
{
    /// <summary>
    /// A group of elements as a scheme stores it: id, name, the group it belongs to, and the modules'
    /// settings for it (common to its class, and its own).
    /// </summary>
    public class GroupStore
    {
        public Guid GUID { get; set; }

        public string Name { get; set; }

        public Guid ParentGUID { get; set; }

        public CustomStoreModuleClass[] GrpComSettings { get; set; }

        public CustomSettingsStore[] GrpIndSettings { get; set; }
    }
}
