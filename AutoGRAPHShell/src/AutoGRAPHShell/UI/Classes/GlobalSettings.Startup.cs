using System;
using System.Reflection;
using System.Threading;

namespace AutoGRAPHShell.UI.Classes
{
    /// <summary>
    /// The startup steps Main calls by the names 030 gives them, joined to the methods 031 holds them in.
    /// </summary>
    public partial class GlobalSettings
    {
        /// <summary>
        /// Main's first step: the data folders the configuration names, then logging (the command line's log
        /// folder and level, and the NLog targets).
        /// </summary>
        internal static void InitializeEnvironment(string commonDataDirectory = null, string userDataDirectory = null)
        {
            ConfigureFolders(commonDataDirectory, userDataDirectory);
            ParseLogArguments();
        }

        /// <summary>Main's second step: the command-line switches and the folders they name.</summary>
        internal static void InitializeFolders()
        {
            ParseCommandLineFlags();
        }

        /// <summary>Reads the settings the configuration file holds for the program (threads, KML import).</summary>
        internal static void LoadSettings()
        {
            LoadKmlImportOptions();
        }

        // Main subscribes one name to the three runtime events; the handlers are ResolveAssembly,
        // OnUnhandledException and OnThreadException.
        internal Assembly HandleRuntimeEvent(object sender, ResolveEventArgs args) => ResolveAssembly(sender, args);

        internal void HandleRuntimeEvent(object sender, UnhandledExceptionEventArgs e) => OnUnhandledException(sender, e);

        internal void HandleRuntimeEvent(object sender, ThreadExceptionEventArgs e) => OnThreadException(sender, e);
    }
}
