using System;
using System.Collections.Generic;
using AGInterfaces;

namespace AutoGRAPHShell.Modules.SerialNumberSelector
{
    /// <summary>
    /// The shell's built-in module that gives each device element its serial number
    /// (DevComSettings, the element-common settings of a device). It keeps no state of its own;
    /// AutoGRAPHShell.UI.Modules.SerialNumberSelector.SerialNumberSelector adds the windows' part.
    /// </summary>
    [ModuleInfo("Serial number selector", "", "", "SerialNumberSelector", true)]
    public class SerialNumberSelector : AGInterfaces.IAutoGRAPHModule
    {
        public void Initialize(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
        }

        public void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
        }

        /// <summary>A device element gets a new DevComSettings; the module has no other settings.</summary>
        public IAutoGRAPHSettings[] GetSettingsObject(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element)
        {
            if (type == SettingsType.ElementCommon && element == ElementType.device)
                return new IAutoGRAPHSettings[] { new DevComSettings() };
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
