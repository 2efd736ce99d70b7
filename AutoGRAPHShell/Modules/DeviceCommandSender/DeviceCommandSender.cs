using System;
using System.Collections.Generic;
using AGInterfaces;
using AutoGRAPHShell.Modules.DeviceCommandSender.Settings;

namespace AutoGRAPHShell.Modules.DeviceCommandSender
{
    /// <summary>
    /// The shell's built-in module that keeps, for each device element, the menu of commands set up for it
    /// (DeviceCommandsSettings, the element's common settings). AutoGRAPHShell.UI.Modules.DeviceCommandSender.DeviceCommandSender
    /// adds its sheet and the commands menu of a device.
    /// </summary>
    [ModuleInfo("Device command sender", "", "Device command sender", "DeviceCommandSender", false)]
    public class DeviceCommandSender : AGInterfaces.IAutoGRAPHModule
    {
        [Translatable]
        public string str_CommandsCaption = "Команды";

        protected AGInterfaces.IAutoGRAPHShell _shellProvider;

        public void Initialize(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
            _shellProvider = shellProvider;
        }

        public void Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {
        }

        /// <summary>A device element gets a new DeviceCommandsSettings; the module has no other settings.</summary>
        public IAutoGRAPHSettings[] GetSettingsObject(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element)
        {
            if (type == SettingsType.Common && element == ElementType.Device)
                return new IAutoGRAPHSettings[] { new DeviceCommandsSettings() };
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
