using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHShell
{
    /// <summary>
    /// The security settings of a scheme: the levels the administrator set for module classes and for
    /// single modules.
    /// </summary>
    public class SecurityStore
    {
        public SecurityStore()
        {
        }

        /// <summary>Takes the security levels the scheme's modules and their classes carry.</summary>
        public SecurityStore(IEnumerable<InstalledModule> installedModules)
        {
            List<InstalledModule> modules = installedModules.ToList();
            ClassesSettings = modules
                .Where(module => module.ModuleInfo.SecurityLevels != null)
                .GroupBy(module => module.ModuleInfo)
                .Select(group => new CustomSecurityStoreModuleClass
                {
                    FileName = group.Key.FileName,
                    ClassName = group.Key.TypeFullName,
                    SecurityLevels = group.Key.SecurityLevels
                })
                .ToArray();
            ModulesSettings = modules
                .Where(module => module.SecurityLevels != null)
                .Select(module => new CustomSecurityStoreModule
                {
                    FileName = module.ModuleInfo.FileName,
                    ClassName = module.ModuleInfo.TypeFullName,
                    ModuleName = module.Name,
                    ModuleGuid = module.GUID,
                    SecurityLevels = module.SecurityLevels
                })
                .ToArray();
        }

        public CustomSecurityStoreModuleClass[] ClassesSettings { get; set; }

        public CustomSecurityStoreModule[] ModulesSettings { get; set; }

        /// <summary>No security level is set for any class or module.</summary>
        public bool IsEmpty => (ClassesSettings == null || ClassesSettings.Length == 0) && (ModulesSettings == null || ModulesSettings.Length == 0);
    }
}
