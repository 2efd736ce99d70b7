using System;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// The scheme the shell has open and the module the user works in; the UI GlobalSettings builds on them.
    /// </summary>
    public partial class GlobalSettings
    {
        /// <summary>The texts the windows share (the translator replaces them with the chosen language's).</summary>
        public static AGInterfaces.Localization.CommonFields CommonFields = new AGInterfaces.Localization.CommonFields();

        /// <summary>The scheme open in the shell; null while none is open (before the first one, and when it is closed).</summary>
        public AGScheme CurrentScheme;

        /// <summary>The module whose panel is active in the main window; null when no module panel is.</summary>
        public AutoGRAPHShell.InstalledModule activeModule;

        /// <summary>
        /// The shell is closing: each installed module is told so through its shell provider. A module that fails
        /// is logged and the others are still closed.
        /// </summary>
        public virtual void CloseInstalledModules()
        {
            foreach (var module in installedModules.ToArray())
            {
                try
                {
                    module.Module?.Close((IAutoGRAPHShell)module.ShellProvider);
                }
                catch (Exception ex)
                {
                    LogFatal("GlobalSettings.CloseInstalledModules", ex, module);
                }
            }
        }
    }
}
