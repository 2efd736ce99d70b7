using System;
using AGInterfaces;
using AutoGRAPHShell.Classes;

namespace AutoGRAPHShell
{
    /// <summary>
    /// The shell's PrevSettingsDelegates for a module whose own settings were just replaced: the
    /// module's own common and individual settings read as they were before (when known), every other
    /// kind of settings is unchanged and read from the scheme.
    /// </summary>
    public class PrevSettingsDelegatesShell : PrevSettingsDelegates
    {
        private readonly InstalledModule module;
        private readonly IAutoGRAPHSettings[] prevCommonSettings;
        private readonly IAutoGRAPHSettings[] prevIndividualSettings;
        private readonly GlobalSettings globalSettings;

        public PrevSettingsDelegatesShell(InstalledModule module, IAutoGRAPHSettings[] prevCommonSettings, IAutoGRAPHSettings[] prevIndividualSettings, GlobalSettings globalSettings)
        {
            this.module = module;
            this.prevCommonSettings = prevCommonSettings;
            this.prevIndividualSettings = prevIndividualSettings;
            this.globalSettings = globalSettings;
            getMyPrevSettings = GetPrevSettings;
        }

        private IAutoGRAPHSettings[] GetPrevSettings(SettingsType type, ElementType element, Guid guid, InheritType inheritType)
        {
            if (guid == Guid.Empty && type != SettingsType.View)
            {
                IAutoGRAPHSettings[] previous = IsIndividual(type) ? prevIndividualSettings : prevCommonSettings;
                if (previous != null)
                    return previous;
            }
            return globalSettings?.GetMySettings(type, element, guid, inheritType, module);
        }

        // The same kinds GlobalSettings.GetMySettings reads from the module's individual settings.
        private static bool IsIndividual(SettingsType type)
        {
            return type == SettingsType.Individual || type == SettingsType.IndividualSettings || type == SettingsType.ModuleIndividual
                || type == SettingsType.ModInd || type == SettingsType.ModuleInd || type == SettingsType.grpIndSettings;
        }
    }
}
