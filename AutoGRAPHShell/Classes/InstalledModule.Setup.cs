using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AGInterfaces.Classes;

namespace AutoGRAPHShell
{
    /// <summary>
    /// The shell providers a module is given while its settings for one element type are set up (made once
    /// each), and the security levels of its settings sheets.
    /// </summary>
    public partial class InstalledModule
    {
        private readonly Dictionary<ElementType, ShellProvider> setupTimeProviders = new Dictionary<ElementType, ShellProvider>();

        private IAutoGRAPHShell GetSetupTimeProvider(ElementType elementType)
        {
            if (!setupTimeProviders.TryGetValue(elementType, out var provider))
            {
                provider = CreateShellProvider(elementType);
                setupTimeProviders.Add(elementType, provider);
            }
            return provider as IAutoGRAPHShell;
        }

        public IAutoGRAPHShell DevicesSetupTimeProvider => GetSetupTimeProvider(ElementType.Device);

        public IAutoGRAPHShell GeoFencesSetupTimeProvider => GetSetupTimeProvider(ElementType.GeoFence);

        public IAutoGRAPHShell DriversSetupTimeProvider => GetSetupTimeProvider(ElementType.Driver);

        public IAutoGRAPHShell ImplementsSetupTimeProvider => GetSetupTimeProvider(ElementType.Implement);

        public IAutoGRAPHShell TasksSetupTimeProvider => GetSetupTimeProvider(ElementType.Task);

        public IAutoGRAPHShell OptionsSetupTimeProvider => GetSetupTimeProvider(ElementType.Options);

        /// <summary>
        /// The security levels set for the module's settings sheets of the kind, by role, element type and sheet:
        /// the module's own for its individual sheets, its class's for the others (as the rights window sets them);
        /// null while none are set, so every sheet is open.
        /// </summary>
        public SortedDictionary<SettingsSheetInfo, SecurityLevel> GetSecurityLevels(SettingsType settingsType)
        {
            return settingsType == SettingsType.Individual ? SecurityLevels : ModuleInfo.SecurityLevels;
        }
    }
}
