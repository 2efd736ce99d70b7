using System.Linq;
using AGInterfaces;
using AGInterfaces.Extenders;

namespace AutoGRAPHShell.UI
{
    public partial class ClassicControl
    {
        private sealed partial class ItemClickState
        {
            /// <summary>
            /// Points the options form at the page the clicked button names. The button's Tag holds
            /// "module,caption,group[,tab]": module 0 is the device data handler and 1 the trips
            /// selector; caption 1 selects the module itself (not only its class); group and tab pick
            /// the settings group and page. A Tag that does not parse leaves the options as they are.
            /// </summary>
            internal void ApplyOptions(OptionsFormStore options)
            {
                string selectedTag = ItemClickArgs.Item.Tag.ToString();
                int position = 0;
                int selectedModuleId = 0;
                int selectedClassNameId = 0;
                int selectedGroupIndex = 0;

                if (selectedTag.ScanNumber(ref position, ref selectedModuleId)
                    && selectedTag.PassComma(ref position)
                    && selectedTag.ScanNumber(ref position, ref selectedClassNameId)
                    && selectedTag.PassComma(ref position)
                    && selectedTag.ScanNumber(ref position, ref selectedGroupIndex))
                {
                    int selectedTabIndex = -1;
                    if (selectedTag.PassComma(ref position))
                        selectedTag.ScanNumber(ref position, ref selectedTabIndex);

                    AutoGRAPHShell.InstalledModule module = null;
                    if (selectedModuleId == 0)
                        module = AppState.ModuleRegistry.deviceDataHandlerModule;
                    else if (selectedModuleId == 1)
                        module = AppState.ModuleRegistry.installedModules.Cast<AutoGRAPHShell.InstalledModule>().FirstOrDefault(m => m.Module is ITripsSelector);

                    if (module != null)
                    {
                        options.selectedClassName = module.ModuleInfo.TypeName;
                        options.selectedModuleName = selectedClassNameId == 1 ? module.Name : null;
                        options.settingsGroupIndex = selectedGroupIndex;
                        if (selectedTabIndex >= 0)
                            options.tabIndex = selectedTabIndex;
                    }
                }
            }
        }
    }
}
