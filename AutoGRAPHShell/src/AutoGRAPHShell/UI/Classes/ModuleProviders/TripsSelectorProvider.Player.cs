using AGInterfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    // The members of ITripsSelectorProvider this copy lacks: GetStageArray, SetCurrentEntry and PlayerStart as
    // the other copy (030) has them; GetSourceInfoArray and SetDevPrmsRoutes go to the device selector the
    // same way GetDevPrmsRouteInfoArray does.
    public partial class TripsSelectorProvider
    {
        private InstalledModule GetLinkedDeviceSelector(Guid selectorGuid)
        {
            InstalledModule installedModule = InstalledModule.GetLinkedModules(typeof(ITripsSelector)).FirstOrDefault(e => e.GUID == selectorGuid);
            return installedModule != null && installedModule.Module is IDeviceSelector ? installedModule : null;
        }

        /// <summary>
        /// The sources of the device that the data handler of the selector's device selector knows, of the data
        /// bases and kinds of the given sources (Item1), and the given sources it no longer knows (Item2).
        /// Both empty when selectorGuid does not name a linked device selector.
        /// </summary>
        public Tuple<SourceInfo[], SourceInfo[]> GetSourceInfoArray(Guid selectorGuid, Guid guid, SourceInfo[] sourcesInfo, ReportTimeSpan reportTimeSpan)
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule selector = GetLinkedDeviceSelector(selectorGuid);
                if (selector == null)
                    return new Tuple<SourceInfo[], SourceInfo[]>(new SourceInfo[0], new SourceInfo[0]);
                InstalledModule handler = selector.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                SourceInfo[] known = handler == null
                    ? new SourceInfo[0]
                    : ((IDeviceDataHandler)handler.Module).GetSourcesInfo(handler.CreateShellProvider(Shell), guid) ?? new SourceInfo[0];
                SourceInfo[] asked = (sourcesInfo ?? new SourceInfo[0]).Where(e => e != null).ToArray();
                SourceInfo[] found = asked.Length == 0
                    ? known
                    : known.Where(k => asked.Any(a => a.dataBaseGuid == k.dataBaseGuid && a.sourceType == k.sourceType)).ToArray();
                SourceInfo[] missing = asked.Where(a => !known.Any(k => k.GUID == a.GUID && k.dataBaseGuid == a.dataBaseGuid && k.sourceType == a.sourceType)).ToArray();
                return new Tuple<SourceInfo[], SourceInfo[]>(found, missing);
            }, typeof(ITripsSelector));
        }

        public Array[] GetStageArray(Guid selectorGuid, int startPos, int endPos, DataArrays arrays, bool findUsingValues)
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule im = GetLinkedDeviceSelector(selectorGuid);
                if (im != null)
                    return ((AGInterfaces.UI.IDeviceSelector)im.Module).GetStageArray(im.CreateShellProvider(Shell), startPos, endPos, arrays, findUsingValues);
                return null;
            }, typeof(ITripsSelector));
        }

        public void SetDevPrmsRoutes(Guid selectorGuid, Guid guid, DevPrmsRouteInfo[] routesSettings)
        {
            Shell.InCrossWorking(() =>
            {
                InstalledModule im = GetLinkedDeviceSelector(selectorGuid);
                if (im != null)
                    ((AGInterfaces.UI.IDeviceSelector)im.Module).SetDevPrmsRoutes(im.CreateShellProvider(Shell), guid, routesSettings);
            }, typeof(ITripsSelector));
        }

        public void SetCurrentEntry(int fileID, DateTime udt, PositionType type)
        {
            Shell.InCrossWorking(() =>
            {
                // A player shared by several viewers gets SetCurrentEntry once.
                SortedSet<Guid> res = new SortedSet<Guid>();
                foreach (InstalledModule im in InstalledModule.GetLinkedModules(typeof(ITripsSelector)))
                {
                    if (!(im.Module is IViewer))
                        continue;
                    ((AGInterfaces.UI.IViewer)im.Module).SetCurrentEntry(im.CreateShellProvider(Shell), fileID, udt, type, false, false, null);
                    InstalledModule player = im.GetModuleWhichLinkTo(typeof(IViewersPlayer));
                    if (player is null || res.Contains(player.GUID))
                        continue;
                    ((AGInterfaces.UI.IViewersPlayer)player.Module).SetCurrentEntry(player.CreateShellProvider(Shell), udt, InstalledModule.GUID);
                    res.Add(player.GUID);
                }
            }, typeof(ITripsSelector));
        }

        public void PlayerStart(bool bySettingStartPlaying)
        {
            Shell.InCrossWorking(() =>
            {
                // Each shared player is started once.
                HashSet<InstalledModule> comps = new HashSet<InstalledModule>();
                foreach (InstalledModule im in InstalledModule.GetLinkedModules(typeof(ITripsSelector)).Where(m1 => m1.Module is IViewer)
                    .Select(m1 => m1.GetModuleWhichLinkTo(typeof(IViewersPlayer))))
                {
                    if (im != null)
                        comps.Add(im);
                }
                foreach (InstalledModule im in comps)
                    ((AGInterfaces.UI.IViewersPlayer)im.Module).Play(im.CreateShellProvider(Shell), bySettingStartPlaying);
            }, typeof(ITripsSelector));
        }
    }
}
