/*
 * Serves requests from a device data handler module. It passes source changes to the OLE server
 * module, collects photo folders from linked device database modules, and forwards online text,
 * visibility and position to the ShellProvider. Every call except the OLE server notice runs
 * inside Shell.InCrossWorking, tagged with the IDeviceDataHandler type.
 */
#region

using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Classes.ModuleProviders;
using TKCommon.Extension;
using IDeviceDataBase = AGInterfaces.IDeviceDataBase;

#endregion

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    /// <summary>
    ///     Device data handler provider, it's responsibility to provide device data handler related data and
    ///     forwarding online state to the shell
    /// </summary>
    public class DeviceDataHandlerProvider : AutoGRAPHShell.Classes.ModuleProviders.DeviceDataHandlerProvider,
                                             IDeviceDataHandlerProvider
    {
        /// <summary>
        ///     Instantiate module provider for device data handler module
        /// </summary>
        /// <param name="shell">Shell provider instance</param>
        /// <param name="installedModule">Parent installed module</param>
        protected internal DeviceDataHandlerProvider(ShellProvider shell, InstalledModule installedModule)
            : base(shell, installedModule)
        {
        }
        

        #region Overrides of DeviceDataHandlerProvider

        /// <summary>
        ///     Invalid sources in module which implement IOLEServer
        /// </summary>
        /// <param name="changeType">Sources change type</param>
        protected override void InvalidSourcesOleServer(SourceChangeType changeType)
        {
            // If OleServerModule yields null, or CastRef yields no IOLEServer, the ?. operators
            // skip the call and the notice is dropped without error.
            var oleServer = InstalledModule.OleServerModule();
            oleServer?.Module.CastRef<IOLEServer>()
                ?.InvalidSources(oleServer.CreateShellProvider(Shell), changeType);
        }

        public override string[] GetPhotoFolders()
        {
            // Each linked module implementing AGInterfaces.IDeviceDataBase is asked for its
            // folder, and only non-blank answers are kept. For example, answers of one folder
            // path, an empty string and whitespace give a one-element array.
            return Shell.InCrossWorking<string[]>(() =>
            {
                var allPhotoFolders = new List<string>();
                foreach (var item in InstalledModule.GetLinkedModules(typeof(IDeviceDataHandler)))
                    if (item.Module is IDeviceDataBase imdbItem)
                    {
                        var pFolder = imdbItem.GetPhotoFolder(item.CreateShellProvider(Shell));
                        if (!string.IsNullOrWhiteSpace(pFolder))
                            allPhotoFolders.Add(pFolder);
                    }

                // With no usable folder this returns null rather than an empty array, so callers
                // must check for null.
                return allPhotoFolders.Any() ? allPhotoFolders.ToArray() : null;
            }, typeof(IDeviceDataHandler));
        }

        /// <summary>
        /// This setter and the two below only pass their arguments on to the matching ShellProvider
        /// method, wrapped in InCrossWorking.
        /// </summary>
        public void SetOnlineText(string name, string value)
        {
            Shell.InCrossWorking(() =>
                                     Shell.CastRef<ShellProvider>().SetOnlineText(name, value),
                                 typeof(IDeviceDataHandler));
        }

        public void SetOnlineVisible(bool visible)
        {
            Shell.InCrossWorking(() =>
                                     Shell.CastRef<ShellProvider>().SetOnlineVisible(visible),
                                 typeof(IDeviceDataHandler));
        }

        /// <summary>
        /// The position value is passed through unchanged; no range check is done here.
        /// </summary>
        public void SetOnlinePosition(int pos)
        {
            Shell.InCrossWorking(() =>
                                     Shell.CastRef<ShellProvider>().SetOnlinePosition(pos),
                                 typeof(IDeviceDataHandler));
        }
        #endregion
    }
}
