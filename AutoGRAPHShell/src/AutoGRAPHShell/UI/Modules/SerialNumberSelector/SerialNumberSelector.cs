using System;
using System.Windows.Forms;
using AGInterfaces.UI;
using AutoGRAPHShell.Properties;
using AGInterfaces;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;

namespace AutoGRAPHShell.UI.Modules.SerialNumberSelector
{
    /// <summary>
    /// Selection behaviour comes from the base class; this subclass only adds the UI module
    /// interfaces, and the members shown here are the ones it needs to provide.
    /// </summary>
    public sealed class SerialNumberSelector : AutoGRAPHShell.Modules.SerialNumberSelector.SerialNumberSelector, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.IAutoGRAPHModule
    {
        /// <summary>
        /// Server log events are ignored for this module.
        /// </summary>
        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AGInterfaces.UI.ServerLog sl, HostSetting currHost, Guid subscribeToken) { }

        /// <summary>
        /// Получает список контролов для настроек модуля для предоставления пользователю
        /// </summary>
        /// <param name="type">тип настроек</param>
        /// <param name="element">для какого типа настроек</param>
        /// <param name="flags"></param>
        /// <param name="modComSettingsObject">общие настройки модуля</param>
        /// <param name="modIndSettingsObject">локальные настройки модуля</param>
        /// <param name="grpComSettingsObject">общие настройки группы</param>
        /// <param name="elmComSettingsObject">общие настройки экземпляра</param>
        /// <returns></returns>
        public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            // Returns null, not an empty array, when the module offers no settings controls;
            // callers must treat null as "no controls" for every type, element and flags value.
            return null;
        }
    }
}
