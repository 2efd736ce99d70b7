using System;
using System.Linq;

namespace AutoGRAPHShell.Classes
{
    public partial class GlobalSettingsConstructor
    {
        /// <summary>
        /// Takes a module out of the scheme: it leaves the installed modules, every link other modules
        /// (and the selectors the shell added for them) hold to it is cleared in its slot, and a slot of
        /// the shell's own modules that named it is emptied. Closing the module and taking down its
        /// panels is the caller's part.
        /// </summary>
        public virtual void DeleteModule(GlobalSettings globalSettings, AutoGRAPHShell.InstalledModule module)
        {
            if (globalSettings == null || module == null)
                return;
            foreach (var other in globalSettings.GetModulesIncludesAutoAdded().ToArray())
            {
                if (other == module || other.LinkedModules == null)
                    continue;
                for (int i = 0; i < other.LinkedModules.Length; i++)
                {
                    if (other.LinkedModules[i] == module)
                        other.LinkedModules[i] = null;
                }
            }
            globalSettings.installedModules.Remove(module);
            if (globalSettings.activeModule == module)
                globalSettings.activeModule = null;

            if (globalSettings.deviceDataHandlerModule == module) globalSettings.deviceDataHandlerModule = null;
            if (globalSettings.mainImageSelectorModule == module) globalSettings.mainImageSelectorModule = null;
            if (globalSettings.serialNumberSelectorModule == module) globalSettings.serialNumberSelectorModule = null;
            if (globalSettings.timeZoneSelectorModule == module) globalSettings.timeZoneSelectorModule = null;
            if (globalSettings.propertiesRegistryModule == module) globalSettings.propertiesRegistryModule = null;
            if (globalSettings.settingsLoggerModule == module) globalSettings.settingsLoggerModule = null;
            if (globalSettings.oleServerModule == module) globalSettings.oleServerModule = null;
            if (globalSettings.processedAreaCalculationModule == module) globalSettings.processedAreaCalculationModule = null;
            if (globalSettings.informerModule == module) globalSettings.informerModule = null;
            if (globalSettings.techControlModule == module) globalSettings.techControlModule = null;
        }
    }
}
