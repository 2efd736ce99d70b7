/*
 * Starts a photo load for the devices under the shell's current selection and tracks it until it
 * is done. OnLoadPhotosClick expands the selection into device GUIDs and maps each device's serial
 * number back to its GUID. It then groups device indexes by server host into one data loader per
 * server, and either asks each server for a file list or creates one photo request per device
 * port. A CountdownEvent sized to the number of servers or ports gates a background wait that ends
 * in the refresh context's completion. Created photo requests are kept in PendingRequests so the
 * next load can free them first, and BuildPhotoLabel turns a key from the serial map into a
 * display label.
 */
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell;
using AutoGRAPHShell.UI.Modules.OnlineDeviceProvider;
using DataLoader;
using DevExpress.XtraGrid.Columns;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class PhotoLoaderUC : UserControl
    {
        /// <summary>
        /// Groups device indexes by server host and opens one proxied data loader per known server.
        /// GUIDs whose host resolves to null are dropped, hosts with no matching entry in
        /// ServerInfo.GetServers are skipped, and a loader is kept only if the proxied object is an
        /// IDataLoader. Duplicate GUIDs are not removed here, so their indexes repeat in the array.
        /// </summary>
        Dictionary<IDataLoader, int[]> BuildLoaderMap(IEnumerable<Guid> guids)
        {
            var indexGuidPairs = guids
                .Select(g => ResolveHostAndIndex(g))
                .Where(n => n.Item1 != null)
                .ToList();
            // Example: hosts A, A, B with indexes 5, 7, 9 give {A: [5, 7], B: [9]}.
            var groupedByConnectionString = indexGuidPairs
                .GroupBy(n => n.Item1)
                .ToDictionary(g => g.Key, g => g.Select(i => i.Item2));

            var servers = ServerInfo.GetServers();

            var dataLoaders = new Dictionary<IDataLoader, int[]>();
            foreach (var entry in groupedByConnectionString)
            {
                // When several servers share a host, the first one in the list is used.
                var server = servers.FirstOrDefault(s => s.Host == entry.Key);
                if (server != null)
                {
                    var dl = Shell.ProxyProvider.AttachProxy(DataLoaderFactory.Create(ProtocolResolver.ToLoaderVersion(server.Version), server.Host, server.Port, server.Login, server.Password, false), ProxyTarget.Devices2) as IDataLoader;
                    if (dl != null)
                        dataLoaders.Add(dl, entry.Value.ToArray());
                }
            }
            return dataLoaders;

        }
        /// <summary>
        /// Expands a tree node into device GUIDs, depth first; the default GUID means start from
        /// the shell's current group or device. Groups recurse into their children, a device yields
        /// itself, a channel yields its parent device, and any other node type yields nothing.
        /// Returns null only when Shell is null.
        /// </summary>
        List<Guid> CollectElementGuids(Guid guid = default(Guid))
        {
            if (Shell == null)
                return null;

            bool isRoot = guid == default(Guid);

            Guid guidOrElement = isRoot ? Shell.DevicesProvider.GetCurrentDSGroupOrDevice() : guid;

            var info = ((AGInterfaces.IAutoGRAPHShell)Shell).GetElementNodeInfo(ElementType.Device, guidOrElement);

            List<Guid> ret = new List<Guid>();
            switch (info.Type)
            {
                case GroupNodeType.DSGroup:
                    if (info.Children != null)
                        foreach (var childInfo in info.Children)
                            ret.AddRange(CollectElementGuids(childInfo.GUID));
                    break;
                case GroupNodeType.Device:
                    ret.Add(guidOrElement);
                    break;
                case GroupNodeType.Channel:
                    ret.Add(info.Parent.GUID);
                    break;
            }

            return ret;
        }
        /// <summary>
        /// Builds the serial-number-to-GUID map that is stored as GuidByPort. GUIDs without a
        /// serial are skipped, and for a repeated serial the first GUID is kept.
        /// </summary>
        Dictionary<int, Guid> MapPhotoIdsToGuids(IEnumerable<Guid> guids)
        {
            var guidIndexLinker = new Dictionary<int, Guid>();
            foreach (var pair in guids)
            {
                int? serial = ReadSerialNumber(pair);
                if (serial.HasValue && !guidIndexLinker.ContainsKey(serial.Value))
                {
                    guidIndexLinker.Add(serial.Value, pair);
                }
            }

            return guidIndexLinker;
        }
        void OnLoadPhotosClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RefreshContext context = new RefreshContext
            {
                Owner = this
            };
            // Resets the gate and empties the grid before any request is sent, so the previous
            // load's photos are gone even if this load returns early below.
            ReloadGate.Reset();
            UpdateRowOnUi(0);
            Photos = null;
            photoGrid.DataSource = null;
            photoGrid.RefreshDataSource();

            var pageSettings = this.Shell.GetTimeSpan();
            // The shell's time span is converted to UTC. An empty span leaves both ends null, and
            // a start that is not before the end also clears both, so the server gets an open
            // window rather than an inverted one.
            DateTime? dtTimeStart = pageSettings != AGInterfaces.ReportTimeSpan.Empty ? pageSettings.startDateTime.ToUniversalTime() : (DateTime?)null;
            DateTime? dtTimeEnd = pageSettings != AGInterfaces.ReportTimeSpan.Empty ? pageSettings.endDateTime.ToUniversalTime() : (DateTime?)null;
            if (dtTimeStart.HasValue && dtTimeEnd.HasValue && dtTimeStart >= dtTimeEnd)
            {
                dtTimeStart = dtTimeEnd = null;
            }

            var dataLoaders = CollectElementGuids();
            if (dataLoaders == null)
                return;

            context.GuidByPort = MapPhotoIdsToGuids(dataLoaders);

            var dataLoadersServerConnection = this.BuildLoaderMap(dataLoaders);

            // These early returns happen before _filterInProgress is set and before any latch
            // exists, so no completion runs for them.
            if (dataLoadersServerConnection == null || !dataLoadersServerConnection.Any())
                return;


            PhotoBatchState batch = new PhotoBatchState
            {
                RefreshContext = context
            };
            _filterInProgress = true;
            int totalConnectionsCount = dataLoadersServerConnection.Count;

            // Sets the latch count: Any mode counts one per server and All mode one per device
            // port, so two servers with 3 and 2 ports give 2 or 5. Any other Kind leaves
            // PendingCounter null, and no completion wait starts.
            switch (Kind)
            {
                case ToggleState.Any:
                    batch.PendingCounter = new CountdownEvent(totalConnectionsCount);
                    break;
                case ToggleState.All:
                    batch.PortStates = new Dictionary<int, int>();
                    batch.PendingCounter = new CountdownEvent(dataLoadersServerConnection.Sum(v => v.Value.Length));
                    break;
            }
            // Frees the photo requests left from the previous load before new ones are added to
            // PendingRequests.
            FinishPendingRequests();
            foreach (KeyValuePair<IDataLoader, int[]> pairS in dataLoadersServerConnection)
            {
                var loaderContext = new LoaderSyncContext
                {
                    SyncState = batch,
                    Loader = pairS.Key
                };

                switch (Kind)
                {
                    case ToggleState.Any:
                        AppendLog(string.Format(str_RequestListOfPhotosFromServer,
                            loaderContext.Loader.Host));
                        loaderContext.Loader.GetFileListAsync(pairS.Value, FileSource.Device, dtTimeStart, dtTimeEnd)
                        .ContinueWith(response => loaderContext.OnFileListLoaded(response));
                        break;
                    case ToggleState.All:
                        int[] arrayDevicesPerSite = pairS.Value;
                        foreach (int port in arrayDevicesPerSite)
                        {
                            var requestContext = new PhotoRequestContext
                            {
                                LoaderSyncContext = loaderContext,
                                Port = port
                            };
                            // PortStates is shared by all servers in the batch, so a port number
                            // repeated on two servers makes Add throw.
                            requestContext.LoaderSyncContext.SyncState.PortStates.Add(requestContext.Port, 0);
                            // Without a user window, the request covers the last seven days up to
                            // now, in UTC.
                            PhotoRequestResult photoRequest = requestContext.LoaderSyncContext.Loader.PhotoRequestCreate(requestContext.Port,
                                dtTimeStart == null ? DateTime.UtcNow.AddDays(-7) : dtTimeStart.Value,
                                dtTimeEnd == null ? DateTime.UtcNow : dtTimeEnd.Value,
                                (string)CameraTypeEdit.EditValue == str_Info ? CameraType.Info : CameraType.Obs);
                            // Recorded before the async change so that FinishPendingRequests can
                            // free it on the next load.
                            PendingRequests.Add(new Tuple<IDataLoader, PhotoRequestResult>(requestContext.LoaderSyncContext.Loader, photoRequest));
                            requestContext.LoaderSyncContext.Loader.
                            PhotoRequestChangeAsync(photoRequest, PhotoRequestType.Remove).ContinueWith(removeResponse => {
                            requestContext.OnPhotoRequestLoaded(removeResponse); });
                        }
                        break;
                }
            }

            if (batch.PendingCounter != null)
            {
                // Copied to a local so the lambda waits on this batch's latch. The wait runs on a
                // pool task, and OnRefreshCompleted follows once the count reaches zero.
                CountdownEvent retrieveIndexesLatch = batch.PendingCounter;
                Task.Factory.StartNew(() => retrieveIndexesLatch.Wait()).ContinueWith(t => batch.RefreshContext.OnRefreshCompleted(t));
            }
        }
        /// <summary>
        /// Sends Free for every tracked request without awaiting the results, then empties the list
        /// so the same requests are not freed again by a later call.
        /// </summary>
        internal void FinishPendingRequests()
        {
            using(List<Tuple<IDataLoader, PhotoRequestResult>>.Enumerator enumeratorPhotoRequest = PendingRequests.GetEnumerator())
            {
                while (enumeratorPhotoRequest.MoveNext()) {
                    Tuple<IDataLoader, PhotoRequestResult> currentItem = enumeratorPhotoRequest.Current;
                    currentItem.Item1.PhotoRequestChangeAsync(currentItem.Item2, PhotoRequestType.Free);
                }
            }
            PendingRequests.Clear();
        }
        /// <summary>
        /// Builds a "name : ChN" label for a serial-number key from MapPhotoIdsToGuids. An unknown
        /// key gives an empty string, and missing node info gives just " : Ch". Example: a device
        /// named "Truck 12" with channel property "3" gives "Truck 12 : Ch3".
        /// </summary>
        string BuildPhotoLabel(int idx, Dictionary<int, Guid> gpm)
        {
            if (!gpm.ContainsKey(idx))
                return "";

            var guid = gpm[idx];

            string name = "";

            string ch = string.Empty;

            var info = ((AGInterfaces.IAutoGRAPHShell)Shell).GetElementNodeInfo(ElementType.Device, guid);
            if (info != null)
            {
                name = info.Name;

                var regProp = new RegistryProperty("LESD3STATION/Channel");
                ((AGInterfaces.IAutoGRAPHShell)Shell).PropertiesRegistry.GetProps(ElementType.Device, guid, false, regProp, default(DateTime));
                // A channel property value that is not a string is treated as no channel.
                ch = regProp.value is string ? (string)regProp.value : string.Empty;
            }


            return name + " : Ch" + (string.IsNullOrEmpty(ch) ? "" : ch);
        }
    }
}
