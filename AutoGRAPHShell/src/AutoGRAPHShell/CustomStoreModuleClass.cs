using AGInterfaces;
using InstalledModule = AutoGRAPHShell.InstalledModule;

namespace AutoGRAPHShell
{
    /// <summary>The stored settings of a module class (common to the scheme's modules of that class).</summary>
    public class CustomStoreModuleClass
    {
        public CustomStoreModuleClass()
        {
        }

        public CustomStoreModuleClass(InstalledModule module)
        {
            ClassName = module.ModuleInfo.TypeFullName;
        }

        /// <summary>Full name of the module's type.</summary>
        public string ClassName { get; set; }

        /// <summary>What the settings of a class are told apart by when scheme stores are merged: the class name.</summary>
        public string Key => ClassName;

        public AutoGRAPHSettings[] NewSettings { get; set; }
    }
}
