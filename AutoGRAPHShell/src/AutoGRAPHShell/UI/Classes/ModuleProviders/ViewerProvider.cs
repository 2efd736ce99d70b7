/*
 * Answers viewer requests about the current device, group, geofence, trip or entry by running each
 * one through Shell.InCrossWorking, tagged with the IViewer type. Reads pass a lambda that returns
 * the value, and writes pass an Action bound to a small state object's Apply method. Several
 * overloads first fill a helper object with this provider and Guid.Empty, run its fetch through
 * the shell, and then read a Guid back from that helper. The class also overrides base hooks for
 * setting up cache images, detecting an OLE server and getting online info.
 */
using System;
using System.Collections.Generic;
using AGInterfaces;
using AGInterfaces.UI.ModuleProviders;

namespace AutoGRAPHShell.UI.Classes.ModuleProviders
{
    public partial class ViewerProvider : AutoGRAPHShell.Classes.ModuleProviders.ViewerProvider, IViewerProvider
    {
        internal ViewerProvider(AutoGRAPHShell.ShellProvider shellProvider, InstalledModule installedModule)
            : base(shellProvider, installedModule)
        {
        }

        /// <summary>
        /// Only a DeviceDataHandler module gets new cache images, and any other module is left as
        /// it is.
        /// </summary>
        protected override void InitNewCasheImages(IAutoGRAPHModule module)
        {
            if (module is Modules.DeviceDataHandler.DeviceDataHandler deviceDataHandler)
                deviceDataHandler.InitNewCacheImages();
        }

        protected override bool IsOleServer(IAutoGRAPHModule module)
        {
            // This tests InstalledModule.Module, the module given to the constructor, and ignores
            // the module argument.
            return InstalledModule.Module is AGInterfaces.UI.IOLEServer;
        }


        protected override OnlineInfo[] GetOnlineInfoArray(IDeviceDataHandler hModule, InstalledModule handlerModule, IAutoGRAPHShell handlerShellProvider, Guid guid, IDisposable aga2Obj, TimeZoneInfo alternateTimeZoneInfo, bool preloadCasheFiles)
        {
            // Only the shell and guid are passed on, so the module, alternate time zone, aga2Obj
            // and cache-preload arguments have no effect here. If hModule or handlerShellProvider
            // does not implement the UI interface, the cast throws InvalidCastException.
            return ((AGInterfaces.UI.IDeviceDataHandler)hModule).GetOnlineInfoArray((AGInterfaces.UI.IAutoGRAPHShell)handlerShellProvider, guid);
        }

        public SourceInfo[] GetSourcesInfo(Guid guid)
        {
            // The query object holds this provider and the guid so the lambda passed to the shell
            // can run it.
            var query = new DeviceSourceQuery { Provider = this, SourceGuid = guid };
            return Shell.InCrossWorking(() => query.GetSourceInfos(), typeof(AGInterfaces.IViewer));
        }

        public Guid GetCurrentTSGroupOrDevice()
        {
            return Shell.InCrossWorking(() => GetTripsGroupOrDeviceId(), typeof(AGInterfaces.IViewer));
        }

        public Guid GetCurrentTSGroupOrDevice(out System.Collections.Generic.Dictionary<GroupOrElementInfo, bool> geoFenceInfo, out System.Collections.Generic.Dictionary<PropertyTable, bool> visibleGFTables)
        {
            // OwnerGuid starts as Guid.Empty. The value it holds after the shell call returns is
            // what this method returns.
            var state = new GeoFenceInfoState { Owner = this, OwnerGuid = Guid.Empty };
            // The tuple returned through the shell supplies both out dictionaries: Item1 gives the
            // geofence info and Item2 the visible tables.
            var tuple = Shell.InCrossWorking(() => state.vjz(), typeof(AGInterfaces.IViewer));
            geoFenceInfo = tuple.Item1;
            visibleGFTables = tuple.Item2;
            return state.OwnerGuid;
        }
        public Guid GetCurrentTSGroupOrDevice(out SourceInfo sourceInfo)
        {
            // CurrentGroupId starts as Guid.Empty and is read back after Fetch, so the returned
            // Guid and sourceInfo come from the same shell call.
            var getter = new CurrentTripSourceGetter { Owner = this, CurrentGroupId = Guid.Empty };
            sourceInfo = Shell.InCrossWorking(() => getter.Fetch(), typeof(AGInterfaces.IViewer));
            return getter.CurrentGroupId;
        }

        public Guid GetCurrentDSGroupOrDevice()
        {
            return Shell.InCrossWorking(() => GetDeviceSelectorGroupOrDeviceId(), typeof(AGInterfaces.IViewer));
        }

        public Guid GetCurrentDSGroupOrDevice(out SourceInfo sourceInfo)
        {
            // Same pattern as the trip overload: CurrentDeviceId is returned as it stands once the
            // shell call has finished.
            var getter = new DeviceSourceGetter { Owner = this, CurrentDeviceId = Guid.Empty };
            sourceInfo = Shell.InCrossWorking(() => getter.Fetch(), typeof(AGInterfaces.IViewer));
            return getter.CurrentDeviceId;
        }

        public Guid GetCurrentGSGroupOrGeoFence()
        {
            return Shell.InCrossWorking(() => GetGeoFenceSelectorGroupOrGeoFenceId(), typeof(AGInterfaces.IViewer));
        }
        
        public bool IsDSGrouping()
        {
            return Shell.InCrossWorking(() => IsDeviceSelectorGrouping(), typeof(AGInterfaces.IViewer));
        }

        public IEnumerable<Guid> GetGroupedDSDevices(bool includeSubGroups)
        {
            // includeSubGroups reaches the query only through its Option field.
            var query = new GroupedDevicesQuery { Owner = this, Option = includeSubGroups };
            return Shell.InCrossWorking(() => query.Fetch(), typeof(AGInterfaces.IViewer));
        }

        public IEnumerable<Guid> GetSelectedDSDevices(bool alphabetic)
        {
            // Here Option carries the alphabetic flag, not a grouping choice.
            var query = new SelectedDevicesQuery { Owner = this, Option = alphabetic };
            return Shell.InCrossWorking(() => query.Fetch(), typeof(AGInterfaces.IViewer));
        }

        public IEnumerable<Guid> GetSelectedGeoFences(bool alphabetic)
        {
            var query = new SelectedGeoFencesQuery { Owner = this, Option = alphabetic };
            return Shell.InCrossWorking(() => query.Fetch(), typeof(AGInterfaces.IViewer));
        }

        public void SetDSGroupOfCurrentDevice(Guid deviceGuid)
        {
            // The Guid passed in as deviceGuid is stored as GroupId before Apply runs through the
            // shell.
            var setter = new DeviceGroupSetter { Owner = this, GroupId = deviceGuid };
            Shell.InCrossWorking(new Action(setter.Apply), typeof(AGInterfaces.IViewer));
        }

        public void SetCurrentGSGroupOrGeoFence(Guid guid)
        {
            // The guid may name a group or a geofence and is stored as GeoFenceId for Apply.
            var setter = new GeoFenceSelectionSetter { Owner = this, GeoFenceId = guid };
            Shell.InCrossWorking(new Action(setter.Apply), typeof(AGInterfaces.IViewer));
        }

        public Guid GetTripsSelectorGuid()
        {
            return Shell.InCrossWorking(() => GetTripsSelectorModuleGuid(), typeof(AGInterfaces.IViewer));
        }

        public Guid[] GetDataBaseGuidArray()
        {
            return Shell.InCrossWorking(() => GetDeviceDataHandlerGuids(), typeof(AGInterfaces.IViewer));
        }

        public string[] GetPhotoFolders()
        {
            return Shell.InCrossWorking(() => GetPhotoFolders2(), typeof(AGInterfaces.IViewer));
        }

        public void SetZeroEntry(int fileID, DateTime udt, PositionType type)
        {
            // The arguments are renamed on the state object: fileID becomes Index, udt becomes
            // Time and type becomes Position.
            var state = new ZeroEntryState { Owner = this, Index = fileID, Time = udt, Position = type };
            Shell.InCrossWorking(new Action(state.Apply), typeof(AGInterfaces.IViewer));
        }

        public void SetCurrentEntry(int fileID, DateTime udt, PositionType type)
        {
            // The fields are the same as for the zero entry, but they go to CurrentEntryState
            // instead.
            var state = new CurrentEntryState { Owner = this, Index = fileID, Time = udt, Position = type };
            Shell.InCrossWorking(new Action(state.Apply), typeof(AGInterfaces.IViewer));
        }

        public TripInfo GetCurrentTripInfo()
        {
            return Shell.InCrossWorking(() => GetSelectedTripInfo(), typeof(AGInterfaces.IViewer));
        }

        public Dictionary<Guid, TripInfo> GetCurrentMultiTripInfo()
        {
            // The dictionary returned here is keyed by Guid and maps each key to its TripInfo.
            return Shell.InCrossWorking(() => GetCurrentMultiTripInfo2(), typeof(AGInterfaces.IViewer));
        }

        public PositionType GetStartPosition()
        {
            return Shell.InCrossWorking(() => GetTripStartPosition(), typeof(AGInterfaces.IViewer));
        }
    }
}
