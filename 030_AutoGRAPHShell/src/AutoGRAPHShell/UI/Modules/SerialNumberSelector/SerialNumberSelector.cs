/*
 * Adds the shell's UI module contract to the inherited serial number selector, contributing only
 * UI hooks that ignore their input and offer no controls.
 */
#region SerialNumberSelector namespace

namespace AutoGRAPHShell.UI.Modules.SerialNumberSelector
{
    using AGInterfaces;
    using AGInterfaces.UI;
    using System;

    #region class SerialNumberSelector

    public sealed class SerialNumberSelector : AutoGRAPHShell.Modules.SerialNumberSelector.SerialNumberSelector, AGInterfaces.UI.IAutoGRAPHModule, AGInterfaces.IAutoGRAPHModule
    {
        #region IAutoGRAPHShell assosiated methods

        /// <summary>
        /// Server log notifications are accepted and ignored, whatever log type, host settings or
        /// source they carry.
        /// </summary>
        void AGInterfaces.UI.IAutoGRAPHModule.ServerLog(AGInterfaces.UI.IAutoGRAPHShell shellProvider, AGInterfaces.UI.ServerLog type, HostSetting serverProtocolSettings, Guid objectSource)
        {

        }

        public ModuleControl[] GetModuleControls(AGInterfaces.UI.IAutoGRAPHShell shellProvider, SettingsType type, ElementType element, ModuleControlsFlags flags, object modComSettingsObject, object modIndSettingsObject, object grpComSettingsObject, object elmComSettingsObject)
        {
            // Null rather than an array, so no controls come from this module for any settings
            // type, element or flags.
            return null;
        }

        #endregion
    }

    #endregion
}
#endregion
