using System;
using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.TimeSpanSelector
{
    /// <summary>
    /// The shell's built-in module that holds the report period the other modules read. Its only
    /// settings are the view settings (ViewSettings); AutoGRAPHShell.UI.Modules.TimeSpanSelector.TimeSpanSelector
    /// adds the panel.
    /// </summary>
    [ModuleInfo("Time span selector", "", "", "TimeSpanSelector", true)]
    public class TimeSpanSelector : AGInterfaces.ITimeSpanSelector
    {
        public virtual void Initialize(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
        }

        public virtual void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
        }

        /// <summary>The view settings the shell asks for its panels (Common, CommonSetts) are a new ViewSettings; the module has no other settings.</summary>
        public IAutoGRAPHSettings[] GetSettingsObject(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element)
        {
            if (type == SettingsType.Common && element == ElementType.CommonSetts)
                return new IAutoGRAPHSettings[] { new ViewSettings() };
            return null;
        }

        public void FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType types, ElementType element, PrevSettingsDelegates previousSettings, Guid senderGuid)
        {
        }

        public SettingsValidateResult SettingsObjectValidate(AGInterfaces.IAutoGRAPHShell shellProvider, object settings, List<string> messages, Guid senderGuid)
        {
            return new SettingsValidateResult(false, settings);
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
