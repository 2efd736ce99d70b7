/*
 * Passes a source-change notice both up and down the module links inside one Shell.InCrossWorking
 * call, tagged with IGeoFenceSelector. First the trips selector that this module links to is told.
 * After that, each module linked to this one as an IGeoFenceSelector that is also an IViewer is
 * told. The two inner blocks only scope their local variables.
 */
using System;
using AutoGRAPHShell.Classes.ModuleProviders;

using AGInterfaces;
using AGInterfaces.UI;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell;
using ITripsSelector = AGInterfaces.UI.ITripsSelector;
using IGeoFenceSelector = AGInterfaces.UI.IGeoFenceSelector;


namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    public partial class GeofenceSelectorProvider : ModuleProvider, IGeofenceSelectorProvider
    {
        internal GeofenceSelectorProvider(ShellProvider shell, InstalledModule installedModule)
            : base(shell, installedModule) { }
        public void InvalidSources(SourceChangeType changeType, Guid senderGuid)
        {
            Shell.InCrossWorking(() =>
            {
                {
                    // The trips selector receives this module's own GUID as the sender, not the
                    // senderGuid that came in, so it sees the geofence selector as the source.
                    InstalledModule tripsSelectorModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                    if (tripsSelectorModule != null)
                    {
                        ((ITripsSelector)tripsSelectorModule.Module).InvalidSources(tripsSelectorModule.CreateShellProvider(Shell), changeType, this.InstalledModule.GUID);
                    }
                }

                {
                    // Viewers get the original senderGuid unchanged. Linked modules that are not
                    // IViewer are skipped.
                    foreach (InstalledModule viewer in InstalledModule.GetLinkedModules(typeof(IGeoFenceSelector)))
                    {
                        if (viewer.Module is IViewer)
                        {
                            ((IViewer)viewer.Module).InvalidSources(viewer.CreateShellProvider(Shell), changeType, senderGuid);
                        }
                    }
                }
            }, typeof(IGeoFenceSelector));
        }
    }
}
