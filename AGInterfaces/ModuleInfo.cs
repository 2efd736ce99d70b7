using System;

namespace AGInterfaces
{
    /// <summary>
    /// A module of the scheme as the shell hands it to other modules.
    /// </summary>
    public class ModuleInfo
    {
        public Guid guid;
        public IAutoGRAPHModule module;
        public IAutoGRAPHShell shellProvider;
        public string Caption;
        public string ModuleName;
        public string GroupName;
        public string Description;
        public string Name;

        public ModuleInfo()
        {
        }

        public ModuleInfo(Guid guid, IAutoGRAPHModule module, IAutoGRAPHShell shellProvider, string caption)
        {
            this.guid = guid;
            this.module = module;
            this.shellProvider = shellProvider;
            Caption = caption;
        }

        /// <summary>Orders modules by caption (current culture, case ignored), a missing module first.</summary>
        public static int Compare(ModuleInfo x, ModuleInfo y)
        {
            return string.Compare(x?.Caption, y?.Caption, StringComparison.CurrentCultureIgnoreCase);
        }
    }
}
