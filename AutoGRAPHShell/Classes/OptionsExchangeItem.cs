using System;
using AGInterfaces;

namespace AutoGRAPHShell.UI
{
    /// <summary>
    /// Settings of one module as they are copied and pasted between nodes of the options trees: the module they belong
    /// to (its class's full type name for settings that belong to the class, else the module's name), their kind, the
    /// settings objects and the option tabs they were shown on.
    /// </summary>
    [Serializable]
    public class OptionsExchangeItem
    {
        /// <summary>Clipboard format the items are copied under.</summary>
        public const string clipboardFormat = "OptionsExchangeItems";

        public OptionsExchangeItem()
        {
        }

        public OptionsExchangeItem(OptionsTreeViewNode node)
        {
            Type = node.Type;
            FullName = node.iModule == null ? null : IsClassSettings(node.Type) ? node.iModule.ModuleInfo.TypeFullName : node.iModule.Name;
            Settings = node.Settings;
            ElementSettings = node.ElementSettings;
            SettingsArrayIndex = node.SettingsArrayIndex;
            IsIndividualSettings = node.hasElementSettingsOnly;
        }

        /// <summary>True for the kinds of settings that belong to a module class rather than to one module.</summary>
        public static bool IsClassSettings(SettingsType type)
        {
            return type == SettingsType.Common || type == SettingsType.GrpComSettings || type == SettingsType.IGlobalSettings || type == SettingsType.IClientSettings;
        }

        public SettingsType Type { get; set; }

        public string FullName { get; set; }

        public IAutoGRAPHSettings[] Settings { get; set; }

        public IAutoGRAPHSettings[] ElementSettings { get; set; }

        public int SettingsArrayIndex { get; set; }

        /// <summary>True when the node held only the element's own settings.</summary>
        public bool IsIndividualSettings { get; set; }

        /// <summary>Type names of the option tabs the settings were shown on.</summary>
        public string[] OptionTabs { get; set; }
    }
}
