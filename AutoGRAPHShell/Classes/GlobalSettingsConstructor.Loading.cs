using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using AGInterfaces;
using AutoGRAPHShell.Extenders;

namespace AutoGRAPHShell.Classes
{
    /// <summary>
    /// The steps of loading a scheme that the windowed constructor (AutoGRAPHShell.UI.Classes.GlobalSettingsConstructor)
    /// does its own way: a module's view settings, a missing module file, the photo storage, the menu and the
    /// work done once all modules are loaded.
    /// </summary>
    public partial class GlobalSettingsConstructor
    {
        /// <summary>
        /// Gives the module its view settings: the ones stored for it on the desktop, or, when none are stored,
        /// the module's own common settings. An error of the module goes to exceptions.
        /// </summary>
        protected virtual void LoadViewSettings(
            AutoGRAPHShell.InstalledModule iModule,
            string name,
            SchemeLoadingResult loadingResult,
            CustomStoreModule moduleDesktopViewStore,
            Dictionary<AutoGRAPHShell.InstalledModule, string> exceptions,
            bool outToLog)
        {
            try
            {
                iModule.ViewSettings = moduleDesktopViewStore?.NewSettings != null
                    ? moduleDesktopViewStore.NewSettings.Select(e => e.Settings).ToArray()
                    : iModule.Module.GetSettingsObject(iModule.ShellProvider as IAutoGRAPHShell, SettingsType.Common, ElementType.CommonSetts);
            }
            catch (Exception ex)
            {
                GlobalSettings.LogFatal("GetSettingsObject", ex, iModule);
                AddException(exceptions, iModule, ex.Message);
            }
        }

        /// <summary>Settles what the windows hold before the scheme is replaced; nothing without windows.</summary>
        protected virtual void OleInitialization()
        {
        }

        /// <summary>Builds the menu again after the scheme is loaded; there is no menu without windows.</summary>
        protected virtual void RestoreClassicMenu()
        {
        }

        /// <summary>The work done once every module of the loaded scheme is in place; none without windows.</summary>
        protected virtual void ExtraPartLoadScheme(
            GlobalSettings newGlobalSettings,
            SchemeLoadingResult loadingResult,
            Dictionary<AutoGRAPHShell.InstalledModule, string> exceptions,
            List<AutoGRAPHShell.InstalledModule> linkFiredModules,
            ChangedElementsContainer changedElementsContainer)
        {
        }

        /// <summary>
        /// Looks for the module's assembly file stored as fileName (relative to the shell's folder); loads it
        /// into asm when found. Returns true when the file does not exist.
        /// </summary>
        protected virtual bool FileModuleNotExist(string fileName, CustomStoreModule desktopStoreModule, ref Assembly asm, ref string fullName)
        {
            fullName = fileName.getAbsoluteFileName(GlobalSettings.shellFolder, false);
            if (File.Exists(fullName))
            {
                asm = Assembly.LoadFile(fullName);
                return false;
            }
            Trace.WriteLine("Module file of " + desktopStoreModule?.ModuleName + " does not exist: " + fullName, "WARN");
            return true;
        }

        /// <summary>Gives the new settings their photo storage; the shell without windows keeps none.</summary>
        protected virtual void SetPhotoStorage(GlobalSettings newGlobalSettings)
        {
        }
    }
}
