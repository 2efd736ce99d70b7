using System;
using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.TimeZoneSelector
{
    /// <summary>
    /// The shell's built-in module that gives each group of devices its time zone
    /// (GrpDevComSettings, the group-common settings of devices). It keeps no state of its own;
    /// AutoGRAPHShell.UI.Modules.TimeZoneSelector.TimeZoneSelector adds the windows' part.
    /// </summary>
    [ModuleInfo("Time zone selector", "", "", "TimeZoneSelector", true)]
    public class TimeZoneSelector : AGInterfaces.IAutoGRAPHModule
    {
        public void Initialize(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
        }

        public void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
        }

        /// <summary>A group of devices gets a new GrpDevComSettings; the module has no other settings.</summary>
        public IAutoGRAPHSettings[] GetSettingsObject(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element)
        {
            if (type == SettingsType.GroupCommon && element == ElementType.device)
                return new IAutoGRAPHSettings[] { new GrpDevComSettings() };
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
