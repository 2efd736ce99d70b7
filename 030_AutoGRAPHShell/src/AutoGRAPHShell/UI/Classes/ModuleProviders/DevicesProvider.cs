/*
 * Gives a module access to device data by following its module links to the module linked as
 * IDeviceDataBase and forwarding each request to it, along with a shell provider created for that
 * linked module. The selection calls, Receiving and GetCurrentDSGroupOrDevice, go two steps
 * further along the links: from the database module to the module linked as IDeviceDataHandler,
 * then to the modules linked to that one which implement IDeviceSelector. Every public method runs
 * its body through Shell.InCrossWorking tagged with typeof(IDeviceProvider). The methods keep no
 * state of their own and use only the Shell and InstalledModule supplied to the base class.
 */
using System;

using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;

using AutoGRAPHShell.Classes.ModuleProviders;
using AutoGRAPHShell.UI.Modules;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    public class DevicesProvider : ModuleProvider, IDevicesProvider
    {
        #region Constructors and deconstructors

        internal DevicesProvider(ShellProvider shell, InstalledModule installedModule) : base(shell, installedModule)
        {
        }

        #endregion

        #region IDevicesProvider Members

        public bool IsConnected()
        {
            // Reports only whether a link to an IDeviceDataBase module exists; it does not ask
            // that module anything.
            return Shell.InCrossWorking(() => InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataBase)) != null, 
                typeof(IDeviceProvider));
        }

        public string GetDataFolder()
        {
            return Shell.InCrossWorking(() =>
            {
                var moduleDbProvider = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataBase));
                // When no database module is linked, the method logs a warning and returns null,
                // so callers must accept a null folder.
                if (moduleDbProvider != null)
                    return ((IDeviceDataBase)moduleDbProvider.Module).GetDataFolder(moduleDbProvider.CreateShellProvider(Shell));

                Shell.Logger.LogWarn("Module {0} which support {1} is missing or not installed." +
                                     "May be module '{2}' configured incorrectly", typeof(IDeviceDataBase), typeof(IDeviceDataHandler), InstalledModule.Name);
                return null;
            }, typeof(IDeviceProvider));            
        }

        public string GetPhotoFolder()
        {
            return Shell.InCrossWorking(() =>
            {
                // Uses the same lookup and the same null-with-warning fallback as GetDataFolder,
                // differing only in the folder requested.
                var moduleDbProvider = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataBase));
                if (moduleDbProvider != null)
                    return ((IDeviceDataBase)moduleDbProvider.Module).GetPhotoFolder(moduleDbProvider.CreateShellProvider(Shell));

                Shell.Logger.LogWarn("Module {0} which support {1} is missing or not installed." +
                                     "May be module '{2}' configured incorrectly", typeof(IDeviceDataBase), typeof(IDeviceDataHandler), InstalledModule.Name);
                return null;
            }, typeof(IDeviceProvider));
        }

        public void InvalidSources(SourceChangeType changeType)
        {
            Shell.InCrossWorking(() =>
            {
                var moduleDeviceDataBase = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataBase));
                // Unlike the folder getters, a missing database module here is ignored silently,
                // with no warning and no effect.
                if (moduleDeviceDataBase != null)
                    ((IDeviceDataBase)moduleDeviceDataBase.Module).InvalidSources(moduleDeviceDataBase.CreateShellProvider(Shell), changeType);
            }, typeof(IDeviceProvider));
        }

        public void Receiving()
        {
            Shell.InCrossWorking(() =>
            {
                var module = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataBase));
                if (module != null)
                {
                    // The handler is found through the database module's links, not through this
                    // module's, so both links must be configured for anything to happen.
                    var moduleHandler = module.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                    if (moduleHandler != null)
                    {
                        foreach (var moduleInfo in moduleHandler.GetLinkedModules(typeof(IDeviceDataHandler)))
                        {
                            // Receiving is forwarded to every linked module that implements
                            // IDeviceSelector, and any linked module without that interface is
                            // skipped.
                            if (moduleInfo.Module is IDeviceSelector)
                                ((IDeviceSelector)moduleInfo.Module).Receiving(moduleInfo.CreateShellProvider(Shell));
                        }
                    }
                }
            }, typeof(IDeviceProvider));
        }

        public Guid GetCurrentDSGroupOrDevice()
        {
            return Shell.InCrossWorking(() =>
            {
                var module = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataBase));
                if (module != null)
                {
                    var moduleHandler = module.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                    if (moduleHandler != null)
                    {
                        foreach (var moduleInfo in moduleHandler.GetLinkedModules(typeof(IDeviceDataHandler)))
                        {
                            // Only the first linked IDeviceSelector answers. If two selectors are
                            // linked, the second is never asked.
                            if (moduleInfo.Module is IDeviceSelector)
                                return ((IDeviceSelector)moduleInfo.Module).GetCurrentGroupOrDevice(moduleInfo.CreateShellProvider(Shell));                            
                        }
                    }
                }
                // Guid.Empty is the single fallback whether the database link, the handler link or
                // a selector is missing, so callers cannot tell which one was absent.
                return Guid.Empty;
            }, typeof(IDeviceProvider));
        }

        #endregion
    }
}
