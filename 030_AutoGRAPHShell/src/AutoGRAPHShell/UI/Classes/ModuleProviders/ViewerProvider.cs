/*
 * Lets a viewer module reach the modules linked around it. Most public methods look up, through
 * InstalledModule.GetModuleWhichLinkTo, the installed module of one interface type (trips
 * selector, device selector, geofence selector, time span selector or player) and forward the call
 * to it with a shell provider made for that module. Each public method runs its work as a lambda
 * passed to Shell.InCrossWorking together with typeof(IViewer). When the needed module is not
 * linked, a method either does nothing or returns a fixed fallback such as null, Guid.Empty,
 * false, 0, -1 or DateTime.MinValue. Database operations find their target by GUID among all
 * installed modules. The two Set...Entry methods pass a position change from the trips selector to
 * the other linked viewers and then to each distinct player.
 */
using AGInterfaces;
using AGInterfaces.UI.ModuleProviders;
using AutoGRAPHShell.Classes.ModuleProviders;
using AutoGRAPHShell.Extenders;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using IDeviceDataBase = AGInterfaces.UI.IDeviceDataBase;
using IDeviceDataHandler = AGInterfaces.UI.IDeviceDataHandler;
using IDeviceSelector = AGInterfaces.UI.IDeviceSelector;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    public partial class ViewerProvider : AutoGRAPHShell.Classes.ModuleProviders.ViewerProvider, IViewerProvider
    {
        /// <summary>
        /// Hands the shell and this viewer's installed-module record to the base provider; the link
        /// lookups below start from that InstalledModule, and Shell is passed to every
        /// CreateShellProvider call.
        /// </summary>
        internal ViewerProvider(ShellProvider Shell, InstalledModule installedModule)
            : base(Shell, installedModule) { }

        /// <summary>
        /// Only a module whose runtime type is the concrete DeviceDataHandler class gets its cache
        /// images reinitialised; any other module is left alone.
        /// </summary>
        protected override void InitNewCasheImages(IAutoGRAPHModule module)
        {
            if (!(module is DeviceDataHandler)) return;
            ((DeviceDataHandler)module).InitNewCacheImages();
        }
        protected override bool IsOleServer(IAutoGRAPHModule module)
        {
            // Answers by testing the module held by this provider's own InstalledModule against
            // the UI IOLEServer interface.
            return InstalledModule.Module is AGInterfaces.UI.IOLEServer;
        }
        protected override OnlineInfo[] GetOnlineInfoArray(IDeviceDataHandler hModule, InstalledModule handlerModule, IAutoGRAPHShell handlerShellProvider, Guid guid, IDisposable aga2Obj, TimeZoneInfo alternateTimeZoneInfo, bool preloadCasheFiles)
        {
            // Casts the handler shell provider to the UI IAutoGRAPHShell and asks the handler for
            // its online info array for guid.
            return ((AGInterfaces.UI.IDeviceDataHandler)hModule).GetOnlineInfoArray((AGInterfaces.UI.IAutoGRAPHShell)handlerShellProvider, guid);
        }

        /// <summary>
        /// Resolves in two hops: first the device selector linked to this viewer, then the device
        /// data handler linked to that selector. A missing module at either hop gives null rather
        /// than an empty array.
        /// </summary>
        public SourceInfo[] GetSourcesInfo(Guid guid)
        {
            // The lookup runs as a lambda passed to Shell.InCrossWorking with typeof(IViewer), and
            // the method returns whatever InCrossWorking returns; the other public methods follow
            // the same pattern.
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iDSModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (iDSModule == null) return null;
                InstalledModule iDDHModule = iDSModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                // The handler receives a shell provider built for its own module record, not for
                // this viewer.
                return iDDHModule == null ? null : ((IDeviceDataHandler)iDDHModule.Module).GetSourcesInfo(iDDHModule.CreateShellProvider(Shell), guid);
            }, typeof(IViewer));
        }

        /// <summary>
        /// Asks the trips selector linked to this viewer for its current group or device;
        /// Guid.Empty when no trips selector is linked.
        /// </summary>
        public Guid GetCurrentTSGroupOrDevice()
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                return iTSModule == null ? Guid.Empty : ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).GetCurrentGroupOrDevice(iTSModule.CreateShellProvider(Shell));
            }, typeof(IViewer));
        }
        /// <summary>
        /// Out parameters cannot be assigned inside a lambda, so the two dictionaries travel back
        /// packed in a Tuple and the Guid travels through the captured local retGuid; all three are
        /// unpacked after InCrossWorking.
        /// </summary>
        public Guid GetCurrentTSGroupOrDevice(out Dictionary<GroupOrElementInfo, bool> geoFenceInfo, out Dictionary<PropertyTable, bool> visibleGFTables)
        {
            // Stays Guid.Empty unless a trips selector is found and the lambda assigns it.
            Guid retGuid = Guid.Empty;
            Tuple<Dictionary<GroupOrElementInfo, bool>, Dictionary<PropertyTable, bool>> info = Shell.InCrossWorking(() =>
            {
                // Both dictionaries stay null when no trips selector is linked, so callers then
                // receive null for both out parameters.
                Dictionary<PropertyTable, bool> visibleGFTablesRes = null;
                Dictionary<GroupOrElementInfo, bool> geoFenceInfoRes = null;
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (iTSModule != null) retGuid = ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).GetCurrentGroupOrDevice(iTSModule.CreateShellProvider(Shell), out geoFenceInfoRes, out visibleGFTablesRes);
                // The lambda builds a Tuple even when both of its items are null.
                return new Tuple<Dictionary<GroupOrElementInfo, bool>, Dictionary<PropertyTable, bool>>(geoFenceInfoRes, visibleGFTablesRes);
            }, typeof(IViewer));
            geoFenceInfo = info.Item1;
            visibleGFTables = info.Item2;
            return retGuid;
        }

        /// <summary>
        /// Uses the same captured-local technique: the Guid leaves through guidRes and the
        /// SourceInfo is the lambda's return value. With no trips selector linked, sourceInfo is
        /// null and the result is Guid.Empty.
        /// </summary>
        public Guid GetCurrentTSGroupOrDevice(out SourceInfo sourceInfo)
        {
            Guid guidRes = Guid.Empty;
            sourceInfo = Shell.InCrossWorking(() =>
            {
                SourceInfo sourceInfo1 = null;
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (iTSModule != null) guidRes = ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).GetCurrentGroupOrDevice(iTSModule.CreateShellProvider(Shell), out sourceInfo1);
                return sourceInfo1;
            }, typeof(IViewer));
            return guidRes;
        }


        /// <summary>
        /// The DS and TS in these names match the selector queried: this method reads the current
        /// group or device from the device selector, and the methods above read it from the trips
        /// selector.
        /// </summary>
        public Guid GetCurrentDSGroupOrDevice()
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iDSsModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                return iDSsModule == null ? Guid.Empty : ((AGInterfaces.UI.IDeviceSelector)iDSsModule.Module).GetCurrentGroupOrDevice(iDSsModule.CreateShellProvider(Shell));
            }, typeof(IViewer));
        }
        /// <summary>
        /// Geofence counterpart that queries the geofence selector linked to this viewer;
        /// Guid.Empty when none is linked.
        /// </summary>
        public Guid GetCurrentGSGroupOrGeoFence()
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iGSModule = InstalledModule.GetModuleWhichLinkTo(typeof(IGeoFenceSelector));
                return iGSModule == null ? Guid.Empty : ((AGInterfaces.UI.IGeoFenceSelector)iGSModule.Module).GetCurrentGroupOrGeoFence(iGSModule.CreateShellProvider(Shell));
            }, typeof(IViewer));
        }

        /// <summary>
        /// Returns false both when no device selector is linked and when the selector reports no
        /// grouping; the &amp;&amp; skips the call when the lookup fails.
        /// </summary>
        public bool IsDSGrouping()
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iDSsModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                return iDSsModule != null && ((AGInterfaces.UI.IDeviceSelector)iDSsModule.Module).IsDSGrouping(iDSsModule.CreateShellProvider(Shell));
            }, typeof(IViewer));
        }
        /// <summary>
        /// Returns null, not an empty sequence, when no device selector is linked; includeSubGroups
        /// is passed through unchanged.
        /// </summary>
        public IEnumerable<Guid> GetGroupedDSDevices(bool includeSubGroups)
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iDSsModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                return iDSsModule != null ? ((AGInterfaces.UI.IDeviceSelector)iDSsModule.Module).GetGroupedDevices(iDSsModule.CreateShellProvider(Shell), includeSubGroups) : null;
            }, typeof(IViewer));
        }
        /// <summary>
        /// alphabetic is passed through to the device selector, which produces the result; null
        /// when no selector is linked.
        /// </summary>
        public IEnumerable<Guid> GetSelectedDSDevices(bool alphabetic)
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iDSsModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                return iDSsModule != null ? ((AGInterfaces.UI.IDeviceSelector)iDSsModule.Module).GetSelectedDevices(iDSsModule.CreateShellProvider(Shell), alphabetic) : null;
            }, typeof(IViewer));
        }
        /// <summary>
        /// Does nothing when no device selector is linked, so the caller gets no sign that the
        /// selection was left unchanged.
        /// </summary>
        public void SetCurrentDSGroupOrDevice(Guid guid, SourceType sourceType)
        {
            Shell.InCrossWorking(() =>
            {
                InstalledModule iDSsModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (iDSsModule != null) ((AGInterfaces.UI.IDeviceSelector)iDSsModule.Module).SetCurrentGroupOrDevice(iDSsModule.CreateShellProvider(Shell), guid, sourceType);
            }, typeof(IViewer));
        }
        /// <summary>
        /// Same silent no-op as above when no device selector is linked.
        /// </summary>
        public void SetDSGroupOfCurrentDevice(Guid deviceGuid)
        {
            Shell.InCrossWorking(() =>
            {
                InstalledModule iDSsModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (iDSsModule != null) ((AGInterfaces.UI.IDeviceSelector)iDSsModule.Module).SetGroupOfCurrentDevice(iDSsModule.CreateShellProvider(Shell), deviceGuid);
            }, typeof(IViewer));
        }

        /// <summary>
        /// Returns the GUID of the trips selector's module record itself, not of a device or group
        /// that it shows.
        /// </summary>
        public Guid GetTripsSelectorGuid()
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                return iTSModule == null ? Guid.Empty : iTSModule.GUID;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Collects database GUIDs along the chain device selector, then data handler, then each
        /// module linked to the handler that implements IDeviceDataBase. For example, a handler
        /// with three linked modules of which two are databases yields a two-element array.
        /// </summary>
        public Guid[] GetDataBaseGuidArray()
        {
            return Shell.InCrossWorking(() =>
            {
                List<Guid> res = new List<Guid>();
                InstalledModule iDSModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (iDSModule != null)
                {
                    InstalledModule iDDHModule = iDSModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                    if (iDDHModule != null)
                        foreach (InstalledModule m in iDDHModule.GetLinkedModules(typeof(IDeviceDataHandler)))
                            if (m.Module is IDeviceDataBase) res.Add(m.GUID);
                }
                // An empty result becomes null, so callers must test for null rather than for
                // length zero.
                return res.Any() ? res.ToArray() : null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Walks the same selector, handler and database chain as GetDataBaseGuidArray, asking each
        /// database for its photo folder through a shell provider made for that database.
        /// </summary>
        public string[] GetPhotoFolders()
        {
            return Shell.InCrossWorking(() =>
            {
                List<string> res = new List<string>();
                InstalledModule iDSModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (iDSModule != null)
                {
                    InstalledModule iDDHModule = iDSModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                    if (iDDHModule != null)
                        foreach (InstalledModule m in iDDHModule.GetLinkedModules(typeof(IDeviceDataHandler)))
                            if (m.Module is IDeviceDataBase)
                            {
                                string tmp = ((IDeviceDataBase)m.Module).GetPhotoFolder(m.CreateShellProvider(Shell));
                                // Null, empty and whitespace-only folder strings are dropped;
                                // duplicate folders from different databases are kept.
                                if (!string.IsNullOrWhiteSpace(tmp)) res.Add(tmp);
                            }
                }
                // As above, the result is null rather than an empty array when no folder is found.
                return res.Any() ? res.ToArray() : null;
            }, typeof(IViewer));
        }

        /// <summary>
        /// Sends a new zero point in three stages: first to the trips selector, then to every other
        /// viewer linked to that selector, then once to each distinct player gathered on the way.
        /// With no trips selector linked, nothing is notified, not even this viewer's own player,
        /// because the method returns before the player loop.
        /// </summary>
        public void SetZeroEntry(int fileID, DateTime udt, PositionType type)
        {
            Shell.InCrossWorking(() =>
            {
                // A set, so a player linked to several viewers is told only once. For example, if
                // this viewer and one other viewer share player P, P receives a single
                // SetZeroEntry.
                SortedSet<InstalledModule> players = new SortedSet<InstalledModule>();
                InstalledModule iPlayerModule = InstalledModule.GetModuleWhichLinkTo(typeof(IViewersPlayer));
                // This viewer's own player is collected first, because the fan-out loop below
                // skips this viewer.
                if (iPlayerModule != null) players.Add(iPlayerModule);
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (iTSModule == null) return;
                ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).SetZeroEntry(iTSModule.CreateShellProvider(Shell), fileID, udt, false, false);
                // The module != InstalledModule test keeps this viewer out of the fan-out. Only
                // linked modules that implement IViewer are called, each with its own shell
                // provider and the caller's PositionType.
                foreach (InstalledModule module in iTSModule.GetLinkedModules(typeof(ITripsSelector)))
                    if (module != InstalledModule && module.Module is IViewer)
                    {
                        ((AGInterfaces.UI.IViewer)module.Module).SetZeroEntry(module.CreateShellProvider(Shell), fileID, udt, type, false, false, null);
                        InstalledModule iPlayer = module.GetModuleWhichLinkTo(typeof(IViewersPlayer));
                        if (iPlayer != null) players.Add(iPlayer);
                    }
                // Players receive only the time and the trips selector's GUID, not the file ID or
                // the position type.
                foreach (InstalledModule playerModule in players)
                    ((AGInterfaces.UI.IViewersPlayer)playerModule.Module).SetZeroEntry(playerModule.CreateShellProvider(Shell), udt, iTSModule.GUID);
            }, typeof(IViewer));
        }
        /// <summary>
        /// Same three-stage broadcast as SetZeroEntry, applied to the current position instead of
        /// the zero point, with the same early exit when no trips selector is linked.
        /// </summary>
        public void SetCurrentEntry(int fileID, DateTime udt, PositionType type)
        {
            Shell.InCrossWorking(() =>
            {
                SortedSet<InstalledModule> players = new SortedSet<InstalledModule>();
                InstalledModule iPlayerModule = InstalledModule.GetModuleWhichLinkTo(typeof(IViewersPlayer));
                if (iPlayerModule != null) players.Add(iPlayerModule);
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (iTSModule == null) return;
                ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).SetCurrentEntry(iTSModule.CreateShellProvider(Shell), fileID, udt, false, false);
                // The order is the same as in SetZeroEntry: trips selector first, then the other
                // viewers, then the players collected from this viewer and from each of those
                // viewers.
                foreach (InstalledModule module in iTSModule.GetLinkedModules(typeof(ITripsSelector)))
                    if (module != InstalledModule && module.Module is IViewer)
                    {
                        ((AGInterfaces.UI.IViewer)module.Module).SetCurrentEntry(module.CreateShellProvider(Shell), fileID, udt, type, false, false, null);
                        InstalledModule iPlayer = module.GetModuleWhichLinkTo(typeof(IViewersPlayer));
                        if (iPlayer != null) players.Add(iPlayer);
                    }
                foreach (InstalledModule playerModule in players)
                    ((AGInterfaces.UI.IViewersPlayer)playerModule.Module).SetCurrentEntry(playerModule.CreateShellProvider(Shell), udt, iTSModule.GUID);
            }, typeof(IViewer));
        }
        /// <summary>
        /// Returns the trips selector's current trip, or null when no trips selector is linked.
        /// </summary>
        public TripInfo GetCurrentTripInfo()
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                return iTSModule == null ? null : ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).GetCurrentTripInfo(iTSModule.CreateShellProvider(Shell));
            }, typeof(IViewer));
        }
        /// <summary>
        /// Returns the trips selector's TripInfo dictionary keyed by GUID, or null when no trips
        /// selector is linked.
        /// </summary>
        public Dictionary<Guid, TripInfo> GetCurrentMultiTripInfo()
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                return iTSModule == null ? null : ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).GetCurrentMultiTripInfo(iTSModule.CreateShellProvider(Shell));
            }, typeof(IViewer));
        }
        /// <summary>
        /// Falls back to PositionType.EndPoint, not to the enum's default value, when no trips
        /// selector is linked.
        /// </summary>
        public PositionType GetStartPosition()
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                return iTSModule == null ? PositionType.EndPoint : ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).GetStartPosition(iTSModule.CreateShellProvider(Shell));
            }, typeof(IViewer));
        }
        /// <summary>
        /// Unlike most trips selector calls, this one passes only the name and creates no shell
        /// provider.
        /// </summary>
        public AGInterfaces.UI.StageDataArrays GetCurrentTripStages(string name)
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                return iTSModule == null
                    ? null
                    : ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).GetCurrentTripStages(name);
            }, typeof(IViewer));
        }

        /// <summary>
        /// Returns a distance of 0 when no trips selector is linked, which a caller cannot tell
        /// apart from a real zero distance.
        /// </summary>
        public double GetDistByDateTime(DateTime dt, PositionType type)
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                return iTSModule == null ? 0 : ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).GetDistByDateTime(iTSModule.CreateShellProvider(Shell), dt, type);
            }, typeof(IViewer));
        }
        /// <summary>
        /// The two overloads differ only in how the abscissa is given, as an AbscissType value or
        /// as a name string; both return null when no trips selector is linked.
        /// </summary>
        public GraphArrays GetCurrentTripGraph(string ordinateName, AbscissType abscissType)
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                return iTSModule == null
                        ? null
                        : ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).GetCurrentTripGraph(iTSModule.CreateShellProvider(Shell),
                                                                                 ordinateName, abscissType);
            }, typeof(IViewer));
        }
        public GraphArrays GetCurrentTripGraph(string ordinateName, string abscissName)
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                return iTSModule == null
                        ? null
                        : ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).GetCurrentTripGraph(iTSModule.CreateShellProvider(Shell),
                                                                                 ordinateName, abscissName);
            }, typeof(IViewer));
        }

        /// <summary>
        /// Returns a pair of sorted parameter and status dictionaries for the time range. aga2Obj
        /// is handed to the trips selector unchanged and is not disposed here.
        /// </summary>
        public Tuple<SortedDictionary<string, object>, SortedDictionary<string, DevSwitchPrmStatusInfo>> GetParams(DateTime startDateTime, DateTime endDateTime, bool findUsingValues, IDisposable aga2Obj)
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                return iTSModule == null
                    ? null
                    : ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).GetParams(iTSModule.CreateShellProvider(Shell), startDateTime, endDateTime, findUsingValues, aga2Obj);
            }, typeof(IViewer));
        }
        /// <summary>
        /// Returns false when no trips selector is linked, so a missing selector looks the same as
        /// an idle one.
        /// </summary>
        public bool TripsSelectorIsBusy()
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                return iTSModule != null && ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).TripsSelectorIsBusy(iTSModule.CreateShellProvider(Shell));
            }, typeof(IViewer));
        }
        /// <summary>
        /// The points array and allAsInstant are passed through unchanged; null when no trips
        /// selector is linked.
        /// </summary>
        public SortedDictionary<string, object> GetMultitripParams(DateTime dateTime, TrackPoint[] points, bool allAsInstant)
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                return iTSModule == null ? null : ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).GetMultitripParams(iTSModule.CreateShellProvider(Shell), dateTime, points, allAsInstant);
            }, typeof(IViewer));
        }
        /// <summary>
        /// This overload and the one below differ only by the dateTime argument; both return null
        /// when no trips selector is linked.
        /// </summary>
        public SortedDictionary<string, DevSwitchPrmStatusInfo> GetStatuses(bool allAsInstant, IDisposable aga2Obj)
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                return iTSModule == null ? null : ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).GetStatuses(iTSModule.CreateShellProvider(Shell), allAsInstant, aga2Obj);
            }, typeof(IViewer));
        }
        public SortedDictionary<string, DevSwitchPrmStatusInfo> GetStatuses(DateTime dateTime, bool allAsInstant, IDisposable aga2Obj)
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                return iTSModule == null ? null : ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).GetStatuses(iTSModule.CreateShellProvider(Shell), dateTime, allAsInstant, aga2Obj);
            }, typeof(IViewer));
        }

        /// <summary>
        /// Gives the source info for the current trip, or for the given time in the overload below;
        /// null when no trips selector is linked.
        /// </summary>
        public SourceInfo GetSourceInfo()
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                return iTSModule == null ? null : ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).GetSourceInfo(iTSModule.CreateShellProvider(Shell));
            }, typeof(IViewer));
        }
        public SourceInfo GetSourceInfo(DateTime dateTime)
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                return iTSModule == null ? null : ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).GetSourceInfo(iTSModule.CreateShellProvider(Shell), dateTime);
            }, typeof(IViewer));
        }
        /// <summary>
        /// Unlike its neighbours, falls back to a Tuple of two empty arrays instead of null, so
        /// Item1 and Item2 can be read without a null check.
        /// </summary>
        public Tuple<SourceInfo[],SourceInfo[]> GetSourceInfoArray()
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                return iTSModule == null ? new Tuple<SourceInfo[],SourceInfo[]>(new SourceInfo[0], new SourceInfo[0]) : ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).GetSourceInfoArray(iTSModule.CreateShellProvider(Shell));
            }, typeof(IViewer));
        }
        /// <summary>
        /// The trips selector receives only the arrays, without a shell provider.
        /// </summary>
        public OnlineInfo GetDataArrays(DataArrays arrays)
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                return iTSModule == null ? null : ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).GetDataArrays(arrays);
            }, typeof(IViewer));
        }
        /// <summary>
        /// Charts come straight from the trips selector, which receives no arguments.
        /// </summary>
        public DevPrmsGroupChartInfo[] GetCharts()
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                return iTSModule == null ? null : ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).GetCharts();
            }, typeof(IViewer));
        }

        /// <summary>
        /// Online info here comes from the device selector, while the protected GetOnlineInfoArray
        /// override above asks a data handler.
        /// </summary>
        public OnlineInfo[] GetOnlineInfoArray(Guid guid)
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iDSModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                return iDSModule == null ? null : ((AGInterfaces.UI.IDeviceSelector)iDSModule.Module).GetOnlineInfoArray(iDSModule.CreateShellProvider(Shell), guid);
            }, typeof(IViewer));
        }
        /// <summary>
        /// Returns online info arrays keyed by child GUID for the group guid; null when no device
        /// selector is linked.
        /// </summary>
        public Dictionary<Guid, OnlineInfo[]> GetChildrenOnlineInfoArrays(Guid guid)
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iDSModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                return iDSModule == null ? null : ((AGInterfaces.UI.IDeviceSelector)iDSModule.Module).GetChildrenOnlineInfoArrays(iDSModule.CreateShellProvider(Shell), guid);
            }, typeof(IViewer));
        }
        /// <summary>
        /// type and imagesSize go to the trips selector unchanged; null when none is linked.
        /// </summary>
        public DevPrmsGroupInfo[] GetDevPrmsGroupInfoArray(DevPrmsType type, ImagesSize imagesSize)
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                return iTSModule == null ? null : ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).GetDevPrmsGroupInfoArray(iTSModule.CreateShellProvider(Shell), type, imagesSize);
            }, typeof(IViewer));
        }
        /// <summary>
        /// The parameterless overload reads routes from the trips selector, while the guid overload
        /// below reads them from the device selector.
        /// </summary>
        public DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray()
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                return iTSModule == null ? null : ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).GetDevPrmsRouteInfoArray(iTSModule.CreateShellProvider(Shell));
            }, typeof(IViewer));
        }
        public DevPrmsRouteInfo[] GetDevPrmsRouteInfoArray(Guid guid)
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iDSModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                return iDSModule == null ? null : ((AGInterfaces.UI.IDeviceSelector)iDSModule.Module).GetDevPrmsRouteInfoArray(iDSModule.CreateShellProvider(Shell), guid);
            }, typeof(IViewer));
        }
        /// <summary>
        /// Route settings follow the same split: without a guid they go to the trips selector, with
        /// a guid to the device selector; nothing happens when the chosen selector is missing.
        /// </summary>
        public void SetDevPrmsRoutes(DevPrmsRouteInfo[] routesSettings)
        {
            Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (iTSModule != null) ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).SetDevPrmsRoutes(iTSModule.CreateShellProvider(Shell), routesSettings);
            }, typeof(IViewer));
        }
        public void SetDevPrmsRoutes(Guid guid, DevPrmsRouteInfo[] routesSettings)
        {
            Shell.InCrossWorking(() =>
            {
                InstalledModule iDSModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (iDSModule != null) ((AGInterfaces.UI.IDeviceSelector)iDSModule.Module).SetDevPrmsRoutes(iDSModule.CreateShellProvider(Shell), guid, routesSettings);
            }, typeof(IViewer));
        }
        /// <summary>
        /// Deletion goes only through the device selector, which receives the owner guid and the
        /// routes' GUIDs.
        /// </summary>
        public void DeleteDevPrmsRoutes(Guid guid, Guid[] routesGuids)
        {
            Shell.InCrossWorking(() =>
            {
                InstalledModule iDSModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (iDSModule != null) ((AGInterfaces.UI.IDeviceSelector)iDSModule.Module).DeleteDevPrmsRoutes(iDSModule.CreateShellProvider(Shell), guid, routesGuids);
            }, typeof(IViewer));
        }

        /// <summary>
        /// DateTime.MinValue means no trips selector is linked; GetCurrentUDT below uses the same
        /// fallback.
        /// </summary>
        public DateTime GetZeroUDT()
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                return iTSModule == null ? DateTime.MinValue : ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).GetZeroUDT(iTSModule.CreateShellProvider(Shell));
            }, typeof(IViewer));
        }
        public DateTime GetCurrentUDT()
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                return iTSModule == null ? DateTime.MinValue : ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).GetCurrentUDT(iTSModule.CreateShellProvider(Shell));
            }, typeof(IViewer));
        }
        /// <summary>
        /// -1 is the fallback file ID when no trips selector is linked.
        /// </summary>
        public int GetCurrentFileID()
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                return iTSModule == null ? -1 : ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).GetCurrentFileID(iTSModule.CreateShellProvider(Shell));
            }, typeof(IViewer));
        }
        /// <summary>
        /// Returns ReportTimeSpan.Empty when no trips selector is linked; GetTimeSpan below reads
        /// its span from a different module.
        /// </summary>
        public ReportTimeSpan GetSelectedUDT()
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                return iTSModule == null ? ReportTimeSpan.Empty : ((AGInterfaces.UI.ITripsSelector)iTSModule.Module).GetSelectedUDT(iTSModule.CreateShellProvider(Shell));
            }, typeof(IViewer));
        }

        /// <summary>
        /// Dispatches on element: Element goes to the device selector together with onlineInfo, and
        /// GeoFence goes to the geofence selector without it. Any other ElementType value, or a
        /// missing selector, yields null.
        /// </summary>
        public ViewProperties GetGroupOrElementProps(ElementType element, Guid guid, OnlineInfo onlineInfo)
        {
            return Shell.InCrossWorking(() =>
            {
                switch (element)
                {
                    case ElementType.Element:
                        {
                            InstalledModule iDSModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                            return iDSModule == null
                                    ? null
                                    : ((IDeviceSelector)iDSModule.Module).GetGroupOrDeviceProps(
                                        iDSModule.CreateShellProvider(Shell), guid, onlineInfo);
                        }
                    case ElementType.GeoFence:
                        {
                            InstalledModule iGSModule = InstalledModule.GetModuleWhichLinkTo(typeof(IGeoFenceSelector));
                            return iGSModule == null
                                    ? null
                                    : ((AGInterfaces.UI.IGeoFenceSelector)iGSModule.Module).GetGroupOrGeoFenceProps(
                                        iGSModule.CreateShellProvider(Shell), guid);
                        }
                }
                return null;
            }, typeof(IViewer));
        }
        /// <summary>
        /// Same dispatch as GetGroupOrElementProps, applied to the children of the group guid;
        /// onlineInfoDict reaches only the device selector.
        /// </summary>
        public Dictionary<Guid, ViewProperties> GetGroupChildrenProps(ElementType element, Guid guid, Dictionary<Guid, OnlineInfo> onlineInfoDict)
        {
            return Shell.InCrossWorking(() =>
            {
                switch (element)
                {
                    case ElementType.Element:
                        {
                            InstalledModule iDSModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                            return iDSModule == null
                                    ? null
                                    : ((IDeviceSelector)iDSModule.Module).GetGroupChildrenProps(
                                        iDSModule.CreateShellProvider(Shell), guid, onlineInfoDict);
                        }
                    case ElementType.GeoFence:
                        {
                            InstalledModule iGSModule = InstalledModule.GetModuleWhichLinkTo(typeof(IGeoFenceSelector));
                            return iGSModule == null
                                    ? null
                                    : ((AGInterfaces.UI.IGeoFenceSelector)iGSModule.Module).GetGroupChildrenProps(
                                        iGSModule.CreateShellProvider(Shell), guid);
                        }
                }
                return null;
            }, typeof(IViewer));
        }
        /// <summary>
        /// Extends the overload above with selectedGuids and two out dictionaries. The outs come
        /// back in a three-item Tuple because a lambda cannot set them.
        /// </summary>
        public Dictionary<Guid, ViewProperties> GetGroupChildrenProps(ElementType element, Guid guid, Dictionary<Guid, OnlineInfo> onlineInfoDict, HashSet<Guid> selectedGuids, out Dictionary<GroupOrElementInfo, bool> geoFenceInfo, out Dictionary<PropertyTable, bool> visibleGFTables)
        {
            Tuple<Dictionary<Guid, ViewProperties>, Dictionary<GroupOrElementInfo, bool>, Dictionary<PropertyTable, bool>> info = Shell.InCrossWorking(() =>
            {
                switch (element)
                {
                    case ElementType.Element:
                        {
                            InstalledModule iDSModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                            // With no device selector linked, the lambda returns a null Tuple,
                            // which the lines after InCrossWorking turn into three nulls.
                            if (iDSModule == null) return null;
                            Dictionary<GroupOrElementInfo, bool> geoFenceInfoRes;
                            Dictionary<PropertyTable, bool> visibleGFTablesRes;
                            Dictionary<Guid, ViewProperties> res = ((IDeviceSelector)iDSModule.Module).GetGroupChildrenProps(iDSModule.CreateShellProvider(Shell), guid, onlineInfoDict, selectedGuids, out geoFenceInfoRes, out visibleGFTablesRes);
                            return new Tuple<Dictionary<Guid, ViewProperties>, Dictionary<GroupOrElementInfo, bool>, Dictionary<PropertyTable, bool>>(res, geoFenceInfoRes, visibleGFTablesRes);
                        }
                    // For GeoFence, the geofence selector is only checked for presence and is
                    // never called. The result is an empty properties dictionary with null
                    // geofence info and null tables.
                    case ElementType.GeoFence:
                        {
                            InstalledModule iGSModule = InstalledModule.GetModuleWhichLinkTo(typeof(IGeoFenceSelector));
                            return iGSModule == null
                                    ? null
                                    : new Tuple<Dictionary<Guid, ViewProperties>, Dictionary<GroupOrElementInfo, bool>, Dictionary<PropertyTable, bool>>(new Dictionary<Guid, ViewProperties>(), null, null);
                        }
                }
                // Any other element type also produces a null Tuple.
                return null;
            }, typeof(IViewer));
            // The null-conditional reads turn a null Tuple into null for both outs and for the
            // return value.
            geoFenceInfo = info?.Item2;
            visibleGFTables = info?.Item3;
            return info?.Item1;
        }

        /// <summary>
        /// Forwards the notification to the device selector only; ignored when none is linked.
        /// </summary>
        public void NewMessage()
        {
            Shell.InCrossWorking(() =>
            {
                InstalledModule iDSsModule = InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector));
                if (iDSsModule != null) ((AGInterfaces.UI.IDeviceSelector)iDSsModule.Module).NewMessage(iDSsModule.CreateShellProvider(Shell));
            }, typeof(IViewer));
        }

        /// <summary>
        /// Finds the database by scanning every module in Shell.settings.installedModules rather
        /// than following links from this viewer. The first module that both implements
        /// IDeviceDataBase and has GUID dataBaseGuid handles the call. A result of false means
        /// either that no such database exists or that the database itself returned false.
        /// </summary>
        public bool EraseItem(Guid dataBaseGuid, Guid guid, Dictionary<string, int[]> fileEntries)
        {
            return Shell.InCrossWorking(() =>
            {
                foreach (InstalledModule m in Shell.settings.installedModules)
                    if (m.Module is IDeviceDataBase && m.GUID == dataBaseGuid)
                        return ((AGInterfaces.UI.IDeviceDataBase)m.Module).EraseItem(m.CreateShellProvider(Shell), guid, fileEntries);
                return false;
            }, typeof(IViewer));
        }
        /// <summary>
        /// Uses the same GUID search as EraseItem; pos, newFileName1 and newFileName2 go to the
        /// database unchanged.
        /// </summary>
        public bool SplitFile(Guid dataBaseGuid, Guid guid, string fileName, int pos, string newFileName1, string newFileName2)
        {
            return Shell.InCrossWorking(() =>
            {
                foreach (InstalledModule m in Shell.settings.installedModules)
                    if (m.Module is IDeviceDataBase && m.GUID == dataBaseGuid)
                        return ((AGInterfaces.UI.IDeviceDataBase)m.Module).SplitFile(m.CreateShellProvider(Shell), guid, fileName, pos, newFileName1, newFileName2);
                return false;
            }, typeof(IViewer));
        }
        /// <summary>
        /// Uses the same GUID search; also returns false when no matching database is installed.
        /// </summary>
        public bool FileExists(Guid dataBaseGuid, Guid guid, string fileName)
        {
            return Shell.InCrossWorking(() =>
            {
                foreach (InstalledModule m in Shell.settings.installedModules)
                    if (m.Module is IDeviceDataBase && m.GUID == dataBaseGuid)
                        return ((AGInterfaces.UI.IDeviceDataBase)m.Module).FileExists(m.CreateShellProvider(Shell), guid, fileName);
                return false;
            }, typeof(IViewer));
        }
        /// <summary>
        /// Uses the same GUID search; the file-to-entries map and fileName are passed through to
        /// the database.
        /// </summary>
        public bool SaveEntriesToFile(Guid dataBaseGuid, Guid guid, Dictionary<string, int[]> fileEntries, string fileName)
        {
            return Shell.InCrossWorking(() =>
            {
                foreach (InstalledModule m in Shell.settings.installedModules)
                    if (m.Module is IDeviceDataBase && m.GUID == dataBaseGuid)
                        return ((AGInterfaces.UI.IDeviceDataBase)m.Module).SaveEntriesToFile(m.CreateShellProvider(Shell), guid, fileEntries, fileName);
                return false;
            }, typeof(IViewer));
        }
        /// <summary>
        /// Reaches the data handler by a different route from GetSourcesInfo: trips selector, then
        /// the first module linked to it that implements IDeviceSelector, then the data handler
        /// linked to that selector. Any missing step ends the call silently, and -1 is passed as
        /// the handler's final argument.
        /// </summary>
        public void AddClassicDataEntries2(object sender, DevPrmsType type, DataArrays dataArrays, StageArrays stageArrays)
        {
            Shell.InCrossWorking(() =>
            {
                InstalledModule iTSModule = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (iTSModule == null) return;
                // FirstOrDefault takes the first device selector in the order GetLinkedModules
                // yields them; any further device selectors are not used.
                InstalledModule iDSsModule = iTSModule.GetLinkedModules(typeof(ITripsSelector)).FirstOrDefault(m => m.Module is IDeviceSelector);
                if (iDSsModule == null) return;
                InstalledModule iDDHModule = iDSsModule.GetModuleWhichLinkTo(typeof(IDeviceDataHandler));
                if (iDDHModule != null)
                    ((IDeviceDataHandler)iDDHModule.Module).AddClassicDataEntries2(iDDHModule.CreateShellProvider(Shell), sender, type, dataArrays, stageArrays, -1);
            }, typeof(IViewer));
        }

        /// <summary>
        /// Returns true only if a device selector links to this viewer; IsGSPresent below does the
        /// same check for the geofence selector.
        /// </summary>
        public bool IsDSPresent()
        {
            return Shell.InCrossWorking(() => InstalledModule.GetModuleWhichLinkTo(typeof(IDeviceSelector)) != null, typeof(IViewer));
        }
        public bool IsGSPresent()
        {
            return Shell.InCrossWorking(() => InstalledModule.GetModuleWhichLinkTo(typeof(IGeoFenceSelector)) != null, typeof(IViewer));
        }
        /// <summary>
        /// Works in two hops: the trips selector linked to this viewer, then the time span selector
        /// linked to that trips selector. The local iViewer holds the trips selector module.
        /// Returns an empty span if either module is missing.
        /// </summary>
        public ReportTimeSpan GetTimeSpan()
        {
            return Shell.InCrossWorking(() =>
            {
                InstalledModule iViewer = InstalledModule.GetModuleWhichLinkTo(typeof(ITripsSelector));
                if (iViewer == null) return ReportTimeSpan.Empty;
                InstalledModule iTSSelector = iViewer.GetModuleWhichLinkTo(typeof(ITimeSpanSelector));
                return iTSSelector == null ? ReportTimeSpan.Empty : ((AGInterfaces.UI.ITimeSpanSelector)iTSSelector.Module).GetTimeSpan(iTSSelector.CreateShellProvider(Shell));
            }, typeof(IViewer));
        }

        /// <summary>
        /// Explicit implementation of the interface member that passes every argument unchanged to
        /// GetOnlineInfo and returns its result.
        /// </summary>
        Dictionary<Guid, OnlineInfo> IViewerProvider.GetOnlineInfo(Guid guid, SourceType sourceType, Dictionary<Guid, OnlineInfo> onlineInfoDict, Dictionary<Guid, DataArrays> arraysDict, bool alternate, int type, ImagesSize cacheImageSize, ImagesSize imageSize, TimeZoneInfo alternateTimeZoneInfo, CancellationToken token, ReportProgress reportProgress, bool isRefresh)
        {
            return GetOnlineInfo(guid, sourceType, onlineInfoDict, arraysDict, alternate, type, cacheImageSize, imageSize, alternateTimeZoneInfo, token, reportProgress, isRefresh);
        }
    }
}
