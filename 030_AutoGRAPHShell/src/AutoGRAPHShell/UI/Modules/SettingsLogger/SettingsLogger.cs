/*
 * Registers a module, through ModuleInfo, that meets the shell's module and web-provider contracts
 * while supplying no settings, controls or behaviour of its own. The only hook with logic is the
 * web-provider check, which reports which settings type and element pairs are claimed as
 * supported. Every other hook does nothing, returns null or an empty sequence, or reports false on
 * validation.
 */
#region SettingsLogger namespace

namespace AutoGRAPHShell.UI.Modules.SettingsLogger
{
    using AGInterfaces;
    using AGInterfaces.UI;
    using System;
    using System.Collections.Generic;

    #region class SettingsLogger

    [ModuleInfo("Settings logger", "", "", "SettingsLogger", false)]
    public sealed class SettingsLogger : AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.IAutoGRAPHModule, IWebProvider
    {
        #region IAutoGRAPHShell assosiated methods

        void AGInterfaces.IAutoGRAPHModule.Initialize(AGInterfaces.IAutoGRAPHShell shellProvider)
        {

        }

        AGInterfaces.IAutoGRAPHSettings[] AGInterfaces.IAutoGRAPHModule.GetSettingsObject(AGInterfaces.IAutoGRAPHShell shellProvider, AGInterfaces.SettingsType type, AGInterfaces.ElementType element)
        {
            // No settings objects are supplied, and callers see null rather than an empty array.
            return null;
        }

        bool IWebProvider.IsSupportSettings(SettingsType type, ElementType element)
        {
            // Support depends on the pair: Management is claimed only at module level, and Device
            // only for groups and individual elements. For example, (Device, Module) gives false,
            // and any other settings type gives false for every element.
            switch (type)
            {
                case SettingsType.Management:
                    return element == ElementType.Module;
                case SettingsType.Device:
                    return element == ElementType.Group || element == ElementType.Element;
                default:
                    return false;
            }
        }

        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AGInterfaces.UI.ServerLog type, HostSetting serverProtocolSettings, Guid objectSource)
        {

        }

        public AGInterfaces.UI.ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AGInterfaces.SettingsType type, AGInterfaces.ElementType element, AGInterfaces.UI.ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            // Null for every settings type, element and flags combination, so this module adds no
            // controls.
            return null;
        }

        void AGInterfaces.IAutoGRAPHModule.FireChanges(AGInterfaces.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element, PrevSettingsDelegates prevSettings, Guid sourceId)
        {

        }

        Tuple<string, string> AGInterfaces.IAutoGRAPHModule.RecommendedClassName(Type ISettingsType)
        {
            // No recommended class name pair is given for any settings type.
            return null;
        }

        SettingsValidateResult AGInterfaces.IAutoGRAPHModule.SettingsObjectValidate(AGInterfaces.IAutoGRAPHShell shellProvider, object settingsObject, List<string> errors, Guid sourceId)
        {
            // Reports false and hands back the same settings object it was given; nothing is added
            // to the errors list.
            return new SettingsValidateResult(false, settingsObject);
        }

        /// <summary>
        /// None of the ref outputs is assigned here, so each new settings variable keeps whatever
        /// value the caller passed in.
        /// </summary>
        void AGInterfaces.IAutoGRAPHModule.ImportSettings(ElementType type, string settingsJSON, Dictionary<string, string> AdditioanlData, object currentModuleSettings, object currentGroupSettings, ref object newModuleSettings, ref object newGroupSettings, ref object newElementSettings, ref object newMessageSettings, int zipVersion)
        {

        }

        void AGInterfaces.IAutoGRAPHModule.Close(AGInterfaces.IAutoGRAPHShell shellProvider)
        {

        }

        IEnumerable<IAutoGRAPHSettings> AGInterfaces.IAutoGRAPHModule.GetAffectCalculationSettings(AGInterfaces.IAutoGRAPHShell shellProvider, Guid sourceId)
        {
            // yield break makes this an empty sequence rather than null, so enumerating it yields
            // no items.
            yield break;
        }

        #endregion
    }

    #endregion
}
#endregion
