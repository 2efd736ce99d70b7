using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    // The members of IViewerProvider this copy lacks, passed on to the linked module the same way as the
    // members beside them: trips selector, device selector or geofence selector.
    public partial class ViewerProvider
    {
        public DateTime GetDateTimeByDist(double dist, PositionType type)
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                return iTSModule == null ? DateTime.MinValue : ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).GetDateTimeByDist(iTSModule.CreateShellProvider(Shell), dist, type);
            }, typeof(IViewer));
        }

        public SortedDictionary<string, object> GetParams(bool allAsInstant, IDisposable aga2Obj)
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                return iTSModule == null ? null : ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).GetParams(iTSModule.CreateShellProvider(Shell), allAsInstant, aga2Obj);
            }, typeof(IViewer));
        }

        public SortedDictionary<string, object> GetParams(DateTime dateTime, bool allAsInstant, IDisposable aga2Obj)
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                return iTSModule == null ? null : ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).GetParams(iTSModule.CreateShellProvider(Shell), dateTime, allAsInstant, aga2Obj);
            }, typeof(IViewer));
        }

        public void DeleteDevPrmsRoutes(Guid[] routesGuids)
        {
            Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (iTSModule != null) ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).DeleteDevPrmsRoutes(iTSModule.CreateShellProvider(Shell), routesGuids);
            }, typeof(IViewer));
        }

        public Guid GetCurrentDSGroupOrDevice(out SourceInfo sourceInfo)
        {
            SourceInfo found = null;
            Guid guid = Shell.InCrossWorking(() =>
            {
                InstalledModule iDSsModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                return iDSsModule == null ? Guid.Empty : ((AGInterfaces.UI.IDeviceSelector)iDSsModule.Module).GetCurrentGroupOrDevice(iDSsModule.CreateShellProvider(Shell), out found);
            }, typeof(IViewer));
            sourceInfo = found;
            return guid;
        }

        public AGBandInfo[] GetDevPrmBands(DevPrmsGroupInfo[] devPrmsGroupInfoArray, float columnsWidth)
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iDSModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                return iDSModule == null ? null : ((AGInterfaces.UI.IDeviceSelector)iDSModule.Module).GetDevPrmBands(iDSModule.CreateShellProvider(Shell), devPrmsGroupInfoArray, columnsWidth);
            }, typeof(IViewer));
        }

        /// <summary>The devices' form of GetGroupChildrenProps with the selected children.</summary>
        public Dictionary<Guid, ViewProperties> GetGroupChildrenProps(Guid guid, Dictionary<Guid, OnlineInfo> onlineInfoDict, HashSet<Guid> checkedChildren,
            out Dictionary<GroupOrElementInfo, bool> geoFenceInfo, out Dictionary<PropertyTable, bool> visibleGFTables)
        {
            return GetGroupChildrenProps(ElementType.Element, guid, onlineInfoDict, checkedChildren, out geoFenceInfo, out visibleGFTables);
        }

        public IEnumerable<Guid> GetSelectedGeoFences(bool alphabetic)
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iGSModule = InstalledModule.GetModuleWhichLinkTo(typeof(IGeoFenceSelector));
                return iGSModule == null ? null : ((AGInterfaces.UI.IGeoFenceSelector)iGSModule.Module).GetSelectedGeoFences(iGSModule.CreateShellProvider(Shell), alphabetic);
            }, typeof(IViewer));
        }

        public void SetCurrentGSGroupOrGeoFence(Guid guid)
        {
            Shell.InCrossWorking(() =>
            {
                InstalledModule iGSModule = InstalledModule.GetModuleWhichLinkTo(typeof(IGeoFenceSelector));
                if (iGSModule != null) ((AGInterfaces.UI.IGeoFenceSelector)iGSModule.Module).SetCurrentGroupOrGeoFence(iGSModule.CreateShellProvider(Shell), guid);
            }, typeof(IViewer));
        }

        /// <summary>
        /// The sources of the device that the data handler linked to the device selector knows, of the data
        /// base (any when empty) and kind (any when undefined), at most entriesLimit of the latest (all when
        /// not positive): Item1 the sources, Item2 those left out by the limit, Item3 the period Item1 covers.
        /// Null when no data handler is reached.
        /// </summary>
        public Tuple<SourceInfo[], SourceInfo[], ReportTimeSpan> GetSourceInfoArray(Guid dataBaseGuid, Guid guid, SourceType sourceType, int entriesLimit)
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iDSModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                InstalledModule iDDHModule = iDSModule?.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                if (iDDHModule == null)
                    return null;
                SourceInfo[] sources = (((IDeviceDataHandler)iDDHModule.Module).GetSourcesInfo(iDDHModule.CreateShellProvider(Shell), guid) ?? new SourceInfo[0])
                    .Where(e => e != null && (dataBaseGuid == Guid.Empty || e.dataBaseGuid == dataBaseGuid) && (sourceType == SourceType.Undefined || e.sourceType == sourceType))
                    .OrderBy(e => e.dateTime).ToArray();
                SourceInfo[] taken = entriesLimit > 0 && sources.Length > entriesLimit ? sources.Skip(sources.Length - entriesLimit).ToArray() : sources;
                SourceInfo[] rest = sources.Take(sources.Length - taken.Length).ToArray();
                ReportTimeSpan span = taken.Length == 0 ? ReportTimeSpan.Empty : new ReportTimeSpan(taken.First().dateTime, taken.Last().dateTime);
                return new Tuple<SourceInfo[], SourceInfo[], ReportTimeSpan>(taken, rest, span);
            }, typeof(IViewer));
        }
    }
}

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    // The UI shell provider makes this provider for its UI module.
    public partial class ViewerProvider
    {
        private new InstalledModule InstalledModule => (InstalledModule)base.InstalledModule;

        private new ShellProvider Shell => (ShellProvider)base.Shell;
    }
}

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    // The shell hands this provider to every module as its viewer provider, the non-UI contract included.
    public partial class ViewerProvider : AGInterfaces.ModuleProviders.IViewerProvider
    {
    }
}
