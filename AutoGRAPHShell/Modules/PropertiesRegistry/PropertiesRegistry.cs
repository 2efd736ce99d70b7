using System;
using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.PropertiesRegistry
{
    /// <summary>
    /// The shell's built-in properties registry module: the registry properties of groups and elements
    /// (GrpComSettings, the group-common settings) and the sizes its windows were left with (ViewSettings).
    /// AutoGRAPHShell.UI.Modules.PropertiesRegistry.PropertiesRegistry adds the windows' part.
    /// </summary>
    [ModuleInfo(ModConstants.CModCommonName, "", "", "PropertiesRegistry", true)]
    public class PropertiesRegistry : AGInterfaces.IAutoGRAPHModule
    {
        /// <summary>The shell the module was first handed (kept to open the registry editor).</summary>
        protected AGInterfaces.IAutoGRAPHShell _baseShellProvider;

        public void Initialize(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            _baseShellProvider = shellProvider;
        }

        public void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
        }

        /// <summary>
        /// Groups and elements get a new GrpComSettings (also under GroupCommon, the element window's name for a group's class
        /// settings, which is Common: not for the module itself, Options, nor its view, CommonSetts); the windows' sizes are view settings.
        /// </summary>
        public IAutoGRAPHSettings[] GetSettingsObject(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element)
        {
            if (type == SettingsType.View || (type == SettingsType.Module && element == ElementType.ModuleSettings))
                return new IAutoGRAPHSettings[] { new ViewSettings() };
            if (type == SettingsType.ModuleCommon || type == SettingsType.ModuleCommonSettings)
                return new IAutoGRAPHSettings[] { new ModComSettings() };
            if (type == SettingsType.GroupCommonSettings || type == SettingsType.Group
                || type == SettingsType.GroupCommon && element != ElementType.Options && element != ElementType.CommonSetts)
                return new IAutoGRAPHSettings[] { new GrpComSettings() };
            return null;
        }

        public void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
        }

        public SettingsValidateResult SettingsObjectValidate(AGInterfaces.IAutoGRAPHShell shellProvider, object settings, List<string> messages, Guid senderGuid)
        {
            return null;
        }

        public void ImportSettings(ElementType element, string source, Dictionary<string, string> values, object first, object second,
            ref object third, ref object fourth, ref object fifth, ref object sixth, int version)
        {
        }

        public IEnumerable<IAutoGRAPHSettings> GetAffectCalculationSettings(AGInterfaces.IAutoGRAPHShell shellProvider, Guid senderGuid)
        {
            return null;
        }

        public Tuple<string, string> RecommendedClassName(Type selectorType)
        {
            return null;
        }
    }
}
