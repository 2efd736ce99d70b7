/*
 * Forwards device questions from the shell to the modules linked to this installed module. Each
 * public method wraps its work in Shell.InCrossWorking, tagged with IDeviceProvider, and returns
 * what that call yields. Inside, it finds the module linked to this one as an IDeviceDataBase and
 * calls it with a shell provider made for that module. Receiving and GetCurrentDSGroupOrDevice go
 * further along the chain: from the database module to its linked IDeviceDataHandler module, and
 * then to that handler's linked modules that implement IDeviceSelector. No state is kept beyond
 * the Shell and InstalledModule passed to the base class.
 */
using System;

using AutoGRAPHShell.Classes.ModuleProviders;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell;
using IDeviceDataHandler = AGInterfaces.UI.IDeviceDataHandler;
using IDeviceSelector = AGInterfaces.UI.IDeviceSelector;
using IDeviceDataBase = AGInterfaces.UI.IDeviceDataBase;
using IDeviceProvider = AGInterfaces.UI.IDeviceProvider;


namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    public partial class DevicesProvider : ModuleProvider, IDevicesProvider
    {
        internal DevicesProvider(ShellProvider shell, InstalledModule installedModule)
            : base(shell, installedModule) { }
        public bool IsConnected()
        {
            // True only when a database module is linked. The handler and selector further down
            // the chain are not checked, so Receiving can still do nothing when this returns true.
            return Shell.InCrossWorking(() => InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataBase)) != null, typeof(IDeviceProvider));
        }
        public string GetDataFolder()
        {
            return Shell.InCrossWorking(() =>
                {
                    // The link is looked up again on every call, so relinking modules takes effect
                    // without creating a new provider.
                    InstalledModule dbModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataBase));
                    if (dbModule != null)
                    {
                        // CreateShellProvider gives the database module a provider bound to its
                        // own installed module, not to this one.
                        return ((IDeviceDataBase)dbModule.Module).GetDataFolder(dbModule.CreateShellProvider(Shell));
                    }
                    Shell.Logger.LogWarn("DeviceProvider", "IDeviceProvider {0} not have linked IDeviceDataBase module of type {1}", typeof(IDeviceDataHandler), this.InstalledModule.Name);
                    // Callers get null, after a logged warning, when no database module is linked,
                    // and must handle that.
                    return null;
                }
            , typeof(IDeviceProvider));
        }
        public string GetPhotoFolder()
        {
            return Shell.InCrossWorking(() =>
                {
                    InstalledModule dbModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataBase));
                    if (dbModule != null)
                    {
                        // Resolves the photo folder the same way GetDataFolder resolves the data
                        // folder, with the same null result when no database is linked.
                        return ((IDeviceDataBase)dbModule.Module).GetPhotoFolder(dbModule.CreateShellProvider(Shell));
                    }
                    Shell.Logger.LogWarn("DeviceProvider", "IDeviceProvider {0} not have linked IDeviceDataBase module of type {1}", typeof(IDeviceDataHandler), this.InstalledModule.Name);
                    return null;
                }
            , typeof(IDeviceProvider));
        }
        public void InvalidSources(SourceChangeType changeType)
        {
            Shell.InCrossWorking(() =>
                {
                    // With no database linked the change notice is dropped without any log entry,
                    // unlike the folder getters.
                    InstalledModule dbModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataBase));
                    if (dbModule != null)
                    {
                        ((IDeviceDataBase)dbModule.Module).InvalidSources(dbModule.CreateShellProvider(Shell), changeType);
                    }
                }
                , typeof(IDeviceProvider));
        }
        public void Receiving()
        {
            Shell.InCrossWorking(() =>
            {
                InstalledModule deviceModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataBase));
                if (deviceModule != null)
                {
                    InstalledModule providerModule = deviceModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                    if (providerModule != null)
                    {
                        // Every linked module that implements IDeviceSelector is told to receive;
                        // other linked modules are skipped.
                        foreach (InstalledModule module in providerModule.GetLinkedModules(typeof(IDeviceDataHandler)))
                        {
                            if (module.Module is IDeviceSelector)
                            { 
                                ((IDeviceSelector)module.Module).Receiving(module.CreateShellProvider(Shell));
                            }
                        }
                    }
                }

            }, typeof(IDeviceProvider));
        }
        public Guid GetCurrentDSGroupOrDevice()
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule deviceModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataBase));
                if (deviceModule != null)
                {
                    InstalledModule providerModule = deviceModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                    if (providerModule != null)
                    {
                        foreach (InstalledModule module in providerModule.GetLinkedModules(typeof(IDeviceDataHandler)))
                        {
                            if (module.Module is IDeviceSelector)
                            {
                                // Only the first selector found answers, so the order of
                                // GetLinkedModules decides the result when several selectors are
                                // linked.
                                return ((IDeviceSelector)module.Module).GetCurrentGroupOrDevice(module.CreateShellProvider(Shell));
                            }
                        }
                    }
                }
                // Guid.Empty covers every failure: a missing database, a missing handler or no
                // selector. Callers cannot tell these cases apart.
                return Guid.Empty;
            }, typeof(IDeviceProvider));
        }
    }
}
