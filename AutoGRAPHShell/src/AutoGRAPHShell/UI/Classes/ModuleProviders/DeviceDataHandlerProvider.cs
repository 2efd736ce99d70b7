/*
 * Adds UI behaviour to the core device data handler provider. It sends source invalidations to the
 * OLE server module named in the shell settings. It gathers photo folders from linked device
 * database modules. It also forwards online status calls (visibility, position and text) to the
 * shell. Each public method runs its work through Shell.InCrossWorking, tagged with
 * IDeviceDataHandler.
 */
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Classes.ModuleProviders;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using IDeviceDataHandler = AGInterfaces.UI.IDeviceDataHandler;
using IDeviceDataBase = AGInterfaces.UI.IDeviceDataBase;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    using InstalledModule = AutoGRAPHShell.InstalledModule;

    public class DeviceDataHandlerProvider : AutoGRAPHShell.Classes.ModuleProviders.DeviceDataHandlerProvider, AGInterfaces.UI.ModuleProviders.IDeviceDataHandlerProvider
    {
        protected internal DeviceDataHandlerProvider(AutoGRAPHShell.ShellProvider shell, AutoGRAPHShell.InstalledModule installedModule)
            : base(shell, installedModule) { }

        /// <summary>
        /// Nothing happens when no OLE server module is set. Otherwise the casts assume the setting
        /// holds an InstalledModule whose module implements the UI IOLEServer interface.
        /// </summary>
        protected override void InvalidSourcesOleServer(AGInterfaces.SourceChangeType changeType)
        {
            InstalledModule oleServerInstalledModule = (AutoGRAPHShell.InstalledModule)this.Shell.settings.oleServerModule;
            if (oleServerInstalledModule != null)
            {
                ((AGInterfaces.UI.IOLEServer)oleServerInstalledModule.Module).InvalidSources((AGInterfaces.UI.IAutoGRAPHShell)oleServerInstalledModule.CreateShellProvider(this.Shell), changeType);
            }
        }

        /// <summary>
        /// Returns null rather than an empty array when no folder is found. For example, with three
        /// linked modules where one is not a database and one gives a blank folder, the result is a
        /// one-element array.
        /// </summary>
        public override string[] GetPhotoFolders()
        {
            return Shell.InCrossWorking(
                () =>
                {
                    List<string> foldersList = new List<string>();

                    foreach (AutoGRAPHShell.InstalledModule item in this.InstalledModule.GetLinkedModules(typeof(AGInterfaces.IDeviceDataHandler)))
                    {
                        // Linked modules that are not device databases are skipped instead of
                        // causing a cast failure.
                        AGInterfaces.IDeviceDataBase dataBase = item.Module as AGInterfaces.IDeviceDataBase;
                        if (dataBase == null)
                            continue;
                        string folder = dataBase.GetPhotoFolder(item.CreateShellProvider(Shell));
                        // Null, empty and whitespace-only folders are left out.
                        if (string.IsNullOrWhiteSpace(folder))
                            continue;
                        foldersList.Add(folder);
                    }
                    if (!foldersList.Any())
                        return null;
                    return foldersList.ToArray();
                }
                , typeof(AGInterfaces.IDeviceDataHandler));
        }

        /// <summary>
        /// This method and the two Set methods below simply cast Shell to the UI IAutoGRAPHShell
        /// interface and pass their arguments on unchanged.
        /// </summary>
        public void SetOnlineVisible(bool visible)
        {
            Shell.InCrossWorking(
            () =>
            {
                ((AGInterfaces.UI.IAutoGRAPHShell)Shell).SetOnlineVisible(visible);
            }
            , typeof(AGInterfaces.IDeviceDataHandler));
        }

        public void SetOnlinePosition(int pos)
        {
            Shell.InCrossWorking(
            () =>
            {
                ((AGInterfaces.UI.IAutoGRAPHShell)Shell).SetOnlinePosition(pos);
            }
            , typeof(AGInterfaces.IDeviceDataHandler));
        }

        public void SetOnlineText(string statusItemName, string text)
        {
            Shell.InCrossWorking(
            () =>
            {
                ((AGInterfaces.UI.IAutoGRAPHShell)Shell).SetOnlineText(statusItemName, text);
            }
            , typeof(AGInterfaces.IDeviceDataHandler));
        }
    }
}
