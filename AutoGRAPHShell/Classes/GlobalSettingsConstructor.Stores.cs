using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AGInterfaces;
using AutoGRAPHShell.UI.Classes;

namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// The part of adding a module that works with the scheme's and the desktop's stored module
    /// settings (panels, bars).
    /// </summary>
    public partial class GlobalSettingsConstructor
    {
        /// <summary>
        /// Adds a module of the class to the scheme (see CreateSchemeModule), then places its
        /// windows and its bar. Returns null when the module could not be created.
        /// </summary>
        public async Task<AutoGRAPHShell.InstalledModule> installModuleAsync(
            GlobalSettings globalSettings,
            ModuleClassInfo moduleInfo,
            Dictionary<AutoGRAPHShell.InstalledModule, string> exceptions,
            CustomStoreModuleClass[] schemeSchemeStoreClasses,
            CustomStoreModule[] desktopDesktopIDStore,
            CustomStoreModule[] desktopDesktopViewStore,
            CustomSecurityStoreModule[] securityStores,
            AutoGRAPHShell.InstalledModule parentModule,
            object parentControl,
            IAutoGRAPHSettings[] viewOptions)
        {
            var iModule = CreateSchemeModule(globalSettings, moduleInfo, exceptions, securityStores?.FirstOrDefault(), parentModule, viewOptions);
            if (iModule == null)
                return null;

            var panels = GetPanels(iModule, exceptions);
            if (panels != null)
            {
                TranslatePanels(moduleInfo.xmlElement, panels);
                await SomeAction_Panels(globalSettings, exceptions, null, schemeSchemeStoreClasses, desktopDesktopIDStore,
                    desktopDesktopViewStore, parentControl, null, iModule, panels, null, null, new SchemeLoadingResult());
            }
            CreateBarItems(iModule, ref exceptions, null);
            return iModule;
        }

        /// <summary>Places the module's windows; the shell without windows has none to place.</summary>
        protected virtual Task SomeAction_Panels(
            GlobalSettings globalSettings,
            Dictionary<AutoGRAPHShell.InstalledModule, string> exceptions,
            SchemeStoreModule schemeStoreModule,
            CustomStoreModuleClass[] schemeSchemeStoreClasses,
            CustomStoreModule[] desktopDesktopIDStore,
            CustomStoreModule[] desktopDesktopViewStore,
            object parentControl,
            CustomStoreModule[] schemeStoreModulesForAutoAdded,
            AutoGRAPHShell.InstalledModule iModuleCore,
            object[] panelsObj,
            CustomStoreModule desktopModuleIDStore,
            IAutoGRAPHSettings[] prevCommonSettings,
            SchemeLoadingResult loadingResult)
        {
            return Task.FromResult(0);
        }

        /// <summary>Adds the module's bar; there is no bar without windows.</summary>
        protected virtual void CreateBarItems(AutoGRAPHShell.InstalledModule iModuleCore, ref Dictionary<AutoGRAPHShell.InstalledModule, string> exceptions, CustomStoreModule moduleDesktopStore)
        {
        }
    }
}
