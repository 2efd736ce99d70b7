/*
 * Passes a change of device sources on to three places: to this module itself (only for
 * device-access changes), then to its linked device data handler, then to each linked module that
 * is a device provider. Each receives a shell provider built for it, and the last two also receive
 * this module's GUID. All of this runs through Shell.InCrossWorking, tagged with IDeviceDataBase.
 */
using System.Linq;
using AGInterfaces;
using AutoGRAPHShell.Classes.ModuleProviders;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    public class DeviceDataBaseProvider : AutoGRAPHShell.Classes.ModuleProviders.ModuleProvider, AGInterfaces.UI.ModuleProviders.IDeviceDataBaseProvider
    {
        internal DeviceDataBaseProvider(AutoGRAPHShell.ShellProvider Shell, AutoGRAPHShell.InstalledModule InstalledModule)
            : base(Shell, InstalledModule) { }

        /// <summary>
        /// The order is fixed: this module refreshes its own access first, then the handler is
        /// told, then the providers.
        /// </summary>
        public void InvalidSources(AGInterfaces.SourceChangeType changeType)
        {
            Shell.InCrossWorking(
                () =>
                {
                    if (changeType == AGInterfaces.SourceChangeType.DeviceAccess)
                    {
                        // The cast assumes the installed module implements the UI IDeviceDataBase
                        // interface and throws InvalidCastException if it does not.
                        AGInterfaces.UI.IDeviceDataBase _thisModule = (AGInterfaces.UI.IDeviceDataBase)this.InstalledModule.Module;
                        _thisModule.UpdateDeviceAccess((AGInterfaces.UI.IAutoGRAPHShell)this.InstalledModule.CreateShellProvider(Shell));
                    }
                    // This is null when no handler is linked, and the handler step is then
                    // skipped.
                    InstalledModule handlerInstalleModule = this.InstalledModule.GetModuleWhichLinkTo(typeof(AGInterfaces.IDeviceDataHandler));

                    if (handlerInstalleModule != null)
                    {
                        ((AGInterfaces.IDeviceDataHandler)handlerInstalleModule.Module).InvalidSources(handlerInstalleModule.CreateShellProvider(Shell), changeType, this.InstalledModule.GUID);
                    }
                    // The Where filter drops linked modules that are not device providers, so the
                    // cast below cannot fail.
                    foreach (InstalledModule item in this.InstalledModule.GetLinkedModules(typeof(AGInterfaces.IDeviceDataBase)).Where(p => p.Module is AGInterfaces.IDeviceProvider))
                    {
                        ((AGInterfaces.IDeviceProvider)item.Module).InvalidSources(item.CreateShellProvider(Shell), changeType, this.InstalledModule.GUID);
                    }
                }
                , typeof(AGInterfaces.IDeviceDataBase));
        }
    }
}
