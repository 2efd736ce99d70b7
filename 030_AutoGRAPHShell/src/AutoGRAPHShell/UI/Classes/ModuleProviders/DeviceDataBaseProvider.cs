/*
 * Relays source-change notices from a device database module to the modules around it, and gathers
 * access and server data from the modules linked to it. InvalidSources runs inside
 * Shell.InCrossWorking, tagged with the AGInterfaces.IDeviceDataBase type. It notifies, in order,
 * the module itself, the data handler it links to, and each linked device provider. The two
 * getters query linked modules directly and drop null answers. Each module call gets a shell
 * provider created for that module by CreateShellProvider.
 */
#region

using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Classes.ModuleProviders;
using AutoGRAPHShell.Modules.OnlineDeviceProvider;
using IDeviceDataHandler = AGInterfaces.UI.IDeviceDataHandler;
using IDeviceProvider = AGInterfaces.IDeviceProvider;
using IDeviceDataBase = AGInterfaces.IDeviceDataBase;

#endregion

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    /// <summary>
    ///     Device database provider, it's responsibility to provide device database related data and
    ///     handling synchronizer events
    /// </summary>
    public partial class DeviceDataBaseProvider : ModuleProvider, IDeviceDataBaseProvider
    {
        /// <summary>
        ///     Instantiate a new instance of <see cref="DeviceDataBaseProvider" />
        /// </summary>
        /// <param name="shell">Parent shell</param>
        /// <param name="installedModule">Parent installed module</param>
        internal DeviceDataBaseProvider(ShellProvider shell, InstalledModule installedModule)
            : base(shell, installedModule)
        {
        }

        /// <summary>
        ///     Notify dependent modules that sources are invalid
        /// </summary>
        /// <param name="changeType">Source change type</param>
        public void InvalidSources(SourceChangeType changeType)
        {
            // The self notice runs only for DeviceAccess changes. It casts to
            // AGInterfaces.UI.IDeviceDataBase, not to the AGInterfaces.IDeviceDataBase alias used
            // for lookups, and the direct cast throws InvalidCastException if the module lacks
            // that interface.
            Shell.InCrossWorking(() =>
            {
                //Send notify to module self
                if (changeType == SourceChangeType.DeviceAccess)
                    ((AGInterfaces.UI.IDeviceDataBase) InstalledModule.Module).UpdateDeviceAccess(InstalledModule.CreateShellProvider(Shell));
                // At most one data handler is notified, and the step is skipped when the lookup
                // yields null. The handler and the device providers receive this module's GUID as
                // the source of the change.
                var linkedDataHandler = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                if (linkedDataHandler != null)
                    ((IDeviceDataHandler) linkedDataHandler.Module).InvalidSources(
                        linkedDataHandler.CreateShellProvider(Shell),
                        changeType,
                        InstalledModule.GUID);

                //Send notify to device providers in same module
                foreach (var i in InstalledModule.GetLinkedModules(typeof(IDeviceDataBase))
                    .Where(x => x.Module is IDeviceProvider))
                    ((IDeviceProvider) i.Module).InvalidSources(i.CreateShellProvider(Shell), changeType,
                        InstalledModule.GUID);
            }, typeof(IDeviceDataBase));
        }

        /// <summary>
        ///     Get all access source info
        /// </summary>
        /// <returns></returns>
        public IDeviceAccessInfo[] GetAllAccessSource()
        {
            var lstResult = new List<IDeviceAccessInfo>();
            // Only linked modules implementing IDeviceProvider are asked. Null answers are
            // dropped, so with no providers the result is an empty array, not null.
            foreach (var i in InstalledModule.GetLinkedModules(typeof(IDeviceDataBase)).Where(x => x.Module is IDeviceProvider))
            {
                var nextAccessSource = ((IDeviceProvider) i.Module).GetDevAccessInfo(i.CreateShellProvider(Shell));
                if (nextAccessSource != null)
                    lstResult.Add(nextAccessSource);
            }

            return lstResult.ToArray();
        }

        /// <summary>
        /// Returns one authentication-result dictionary per linked module implementing IServerInfo,
        /// skipping null results. Unlike InvalidSources, this does not go through
        /// Shell.InCrossWorking.
        /// </summary>
        public List<Dictionary<HostEndPoint, ServerAuthenticateResult>> GetAccessedServer()
        {
            var lstResult = new List<Dictionary<HostEndPoint, ServerAuthenticateResult>>();
            foreach (var i in InstalledModule.GetLinkedModules(typeof(IDeviceDataBase))
                                             .Where(x => x.Module is IServerInfo))
            {
                var accessedServer = ((IServerInfo) i.Module).GetAuthenticateResults();
                if (accessedServer != null)
                    lstResult.Add(accessedServer);
            }

            return lstResult;
        }
    }
}
