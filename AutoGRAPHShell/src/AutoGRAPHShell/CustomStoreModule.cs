using System;
using InstalledModule = AutoGRAPHShell.InstalledModule;

namespace AutoGRAPHShell
{
    /// <summary>
    /// The stored settings of one module of a scheme or desktop: its class settings, name and id, its tool
    /// bar's place and the ids of its panels in the main and the full-screen window.
    /// </summary>
    public class CustomStoreModule : CustomStoreModuleClass
    {
        public CustomStoreModule()
        {
        }

        public CustomStoreModule(InstalledModule module)
            : base(module)
        {
            ModuleName = module.Name;
            ModuleGuid = module.GUID;
        }

        public string ModuleName { get; set; }

        public Guid ModuleGuid { get; set; }

        public BarStore Bar { get; set; }

        public Guid[] ModuleControlsID { get; set; }

        public Guid[] FSModuleControlsID { get; set; }
    }
}
