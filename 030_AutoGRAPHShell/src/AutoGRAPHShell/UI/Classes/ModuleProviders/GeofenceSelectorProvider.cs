/*
 * Passes a source change from this geofence module on to its neighbours in two steps, inside
 * Shell.InCrossWorking tagged with typeof(IGeoFenceSelector). The first step notifies the module
 * linked as ITripsSelector, and the second notifies each module linked under IGeoFenceSelector
 * that implements IViewer.
 */
using System;

using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;

using AutoGRAPHShell.Classes.ModuleProviders;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    public class GeofenceSelectorProvider : ModuleProvider, IGeofenceSelectorProvider
    {
        #region Constructors and deconstructors

        internal GeofenceSelectorProvider(ShellProvider shell, InstalledModule installedModule) : base(shell, installedModule)
        {
        }

        #endregion

        #region IGeofenceSelectorProvider Members

        public void InvalidSources(SourceChangeType changeType, Guid senderGuid)
        {
            Shell.InCrossWorking(() =>
            {
                var module = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (module != null)
                    ((ITripsSelector)module.Module).InvalidSources(module.CreateShellProvider(Shell),
                        changeType, this.InstalledModule.GUID);
                InstalledModule installedModule = this.InstalledModule;

                // Viewers receive the original senderGuid unchanged, and any linked module that is
                // not an IViewer is skipped.
                foreach (var moduleInfo in installedModule.GetLinkedModules(typeof(IGeoFenceSelector)))
                {
                    if (moduleInfo.Module is IViewer)
                        ((IViewer)moduleInfo.Module).InvalidSources(moduleInfo.CreateShellProvider(Shell),
                            changeType, senderGuid);
                }
            }, typeof(IGeoFenceSelector));
        }

        #endregion
    }
}
