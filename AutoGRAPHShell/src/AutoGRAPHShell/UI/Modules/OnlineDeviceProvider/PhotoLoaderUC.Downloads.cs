/*
 * Drives photo retrieval for a grid-bound control in two stages. RequestPhotoLoads asks each
 * device's loader to move photos for a date window onto the server. StartFileDownloads then
 * fetches the server-side files, grouped by loader. Each async call is chained to a callback on a
 * context object that carries the state it needs, and the shared isLoading flag marks that work is
 * under way. Grid updates arriving from worker threads go through RefreshPhotoRow or UpdateRowOnUi
 * so that the grid is changed on the UI thread.
 */
namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    using DataLoader;
    using DevExpress.XtraBars;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public partial class PhotoLoaderUC : UserControl
    {
        /// <summary>
        /// Sends one download request per loader and device-serial pair, taken from the photos that
        /// pass IsOnDeviceLoaded, then starts a watcher that runs OnSyncCompleted once the shared
        /// countdown reaches zero.
        /// </summary>
        private void RequestPhotoLoads(List<PhotoInfoExt> photos, Dictionary<int, Guid> guidByPort)
        {
            LoadContext loadContext = new LoadContext();
            loadContext.Owner = this;
            loadContext.GuidByPort = guidByPort;
            Dictionary<IDataLoader, List<PhotoInfoExt>> photosByLoader = photos
                .Where(DelegateCache.Instance.IsOnDeviceLoaded)
                .GroupBy<PhotoInfoExt, IDataLoader>(DelegateCache.Instance.GetPhotoLoader)
                .ToDictionary<IGrouping<IDataLoader, PhotoInfoExt>, IDataLoader, List<PhotoInfoExt>>(DelegateCache.Instance.GetGroupHostKey, DelegateCache.Instance.ToLoaderPhotoList);
            // The countdown starts at the number of distinct serial numbers among photos selected
            // on a device. If that number is zero, the Wait below returns at once and
            // OnSyncCompleted follows straight away.
            int selectedDeviceCount = photos
                .Where(DelegateCache.Instance.IsSelectedOnDevice)
                .Select<PhotoInfoExt, int>(DelegateCache.Instance.GetSerialNo)
                .Distinct<int>()
                .Count<int>();
            loadContext.PendingCounter = new CountdownEvent(selectedDeviceCount);
            // Set before any request is sent, so the flag is already raised when the first
            // continuation can run.
            isLoading = true;
            foreach (KeyValuePair<IDataLoader, List<PhotoInfoExt>> loaderPhotos in photosByLoader)
            {
                DateLoadOuterContext outerContext = new DateLoadOuterContext();
                outerContext.SyncContext = loadContext;
                outerContext.Loader = loaderPhotos.Key;
                Dictionary<int, List<PhotoInfoExt>> photosBySerial = loaderPhotos.Value
                    .GroupBy<PhotoInfoExt, int>(DelegateCache.Instance.GetDeviceSerialNo)
                    .ToDictionary<IGrouping<int, PhotoInfoExt>, int, List<PhotoInfoExt>>(DelegateCache.Instance.GetGroupHostKey, DelegateCache.Instance.ToSerialPhotoList);
                foreach (KeyValuePair<int, List<PhotoInfoExt>> devicePhotoGroup in photosBySerial)
                {
                    DateRangeContext rangeContext = new DateRangeContext();
                    rangeContext.DateLoadOuterContext = outerContext;
                    rangeContext.Port = devicePhotoGroup.Key;
                    List<PhotoInfoExt> devicePhotos = devicePhotoGroup.Value;
                    if (!devicePhotos.Any<PhotoInfoExt>())
                    {
                        return;
                    }
                    // The window runs from the earliest selected photo date to the latest flagged
                    // date plus 30 seconds. For example, a latest date of 10:00:00 gives a ToDate
                    // of 10:00:30.
                    rangeContext.FromDate = devicePhotos.Where(DelegateCache.Instance.IsSelected).Min<PhotoInfoExt, DateTime>(DelegateCache.Instance.GetPhotoDate);
                    rangeContext.ToDate = devicePhotos.Where(DelegateCache.Instance.IsSelectedFlag).Max<PhotoInfoExt, DateTime>(DelegateCache.Instance.GetPhotoDateFlag).AddSeconds(30.0);
                    List<PhotoInfoExt> dataSource = this.photoGrid.DataSource as List<PhotoInfoExt>;
                    if (dataSource != null)
                    {
                        // Grid rows still on the device whose date falls inside this window are
                        // forced to Selected and LoadingFromDevice, so every photo in range is
                        // shown as part of the transfer, not just the ones the user picked.
                        foreach (PhotoInfoExt loaded in dataSource.Where(DelegateCache.Instance.IsStatusOnDevice).Where(rangeContext.IsInDateRange))
                        {
                            loaded.Selected = true;
                            loaded.Status = PhotoStatuses.LoadingFromDevice;
                            this.RefreshPhotoRow(loaded.RowHandle);
                        }
                        this.photoGrid.RefreshDataSource();
                    }
                    // The first photo's PhotoRequestResult is reused as the request object, with
                    // its start and end times overwritten by the window. PortStates begins with
                    // this port at 0.
                    PhotoRequestResult photoRequestResult = devicePhotos.FirstOrDefault<PhotoInfoExt>().PhotoRequestResult;
                    photoRequestResult.EDUTC = rangeContext.ToDate;
                    rangeContext.PortStates = new Dictionary<int, int>();
                    rangeContext.PortStates.Add(rangeContext.Port, 0);
                    photoRequestResult.SDUTC = rangeContext.FromDate;
                    // The continuation on the range context receives the finished request task,
                    // whatever its outcome.
                    rangeContext.DateLoadOuterContext.Loader.PhotoRequestChangeAsync(photoRequestResult, PhotoRequestType.DownloadFiles).ContinueWith(new Action<Task<PhotoRequestResult>>(rangeContext.OnDateRangeRequestFinished));
                }
            }
            // Waiting on the countdown blocks a pool thread rather than the UI thread, and
            // OnSyncCompleted is chained after that wait.
            Task.Factory.StartNew(new Action(loadContext.PendingCounter.Wait)).ContinueWith(new Action<Task>(loadContext.OnSyncCompleted));
        }

        /// <summary>
        /// Fetches the files of photos that pass IsOnServer, making one GetFileAsync call per
        /// loader. Progress reports and results all go to one shared FileDownloadContext, which
        /// also carries the optional countdownEvent.
        /// </summary>
        private void StartFileDownloads(List<PhotoInfoExt> photos, CountdownEvent countdownEvent = null)
        {
            FileDownloadContext downloadContext = new FileDownloadContext();
            downloadContext.Owner = this;
            downloadContext.PendingCounter = countdownEvent;
            downloadContext.PhotoList = photos;
            Dictionary<IDataLoader, List<PhotoInfoExt>> photosByLoader = downloadContext.PhotoList
                .Where(DelegateCache.Instance.IsOnServer)
                .GroupBy<PhotoInfoExt, IDataLoader>(DelegateCache.Instance.GetPhotoLoaderOf)
                .ToDictionary<IGrouping<IDataLoader, PhotoInfoExt>, IDataLoader, List<PhotoInfoExt>>(DelegateCache.Instance.GetLoaderGroupKeyAlt, DelegateCache.Instance.ToLoaderPhotoListAlt);
            // TotalCount counts every photo passed in, including those not on the server.
            // PendingFileCount is the number of loader groups, which equals the number of
            // GetFileAsync calls.
            downloadContext.TotalCount = downloadContext.PhotoList.Count<PhotoInfoExt>();
            downloadContext.CompletedCount = 0;
            downloadContext.PendingFileCount = photosByLoader.Count;
            // With no server-side photos, the method returns before isLoading is set and without
            // calling any loader.
            if (downloadContext.PendingFileCount == 0)
            {
                return;
            }
            isLoading = true;
            foreach (KeyValuePair<IDataLoader, List<PhotoInfoExt>> loaderPhotos in photosByLoader)
            {
                IDataLoader photoLoader = loaderPhotos.Key;
                List<PhotoInfoExt> loaderPhotoList = loaderPhotos.Value;
                ResponseFileItem[] fileItems = loaderPhotoList.Select<PhotoInfoExt, ResponseFileItem>(DelegateCache.Instance.GetPhotoFileItem).ToArray<ResponseFileItem>();
                photoLoader.GetFileAsync(fileItems, new FileProgressDelegate(downloadContext.WaitForProgress))
                    .ContinueWith(new Action<Task<IEnumerable<GetFileItem>>>(downloadContext.OnFileItemsLoaded));
            }
        }

        /// <summary>
        /// Invoke is synchronous, so the caller waits until the UI thread has run ApplyEditValue
        /// for this row.
        /// </summary>
        private void UpdateRowOnUi(int rowHandle)
        {
            EditValueContext editContext = new EditValueContext();
            editContext.RowHandle = rowHandle;
            editContext.Owner = this;
            this.Invoke(new Action(editContext.ApplyEditValue));
        }

        /// <summary>
        /// Returns an empty list when the grid has no source or the source is not a
        /// List&lt;PhotoInfoExt&gt;. Otherwise each photo passing IsSelectedServer is mapped to its
        /// row handle through FindRowHandle.
        /// </summary>
        private List<int> GetSelectedRowHandles()
        {
            List<int> rowHandles = new List<int>();
            if (this.MainGridView.DataSource == null)
            {
                return rowHandles;
            }
            List<PhotoInfoExt> gridPhotos = this.MainGridView.DataSource as List<PhotoInfoExt>;
            if (gridPhotos == null)
            {
                return rowHandles;
            }
            rowHandles.AddRange(gridPhotos.Where(DelegateCache.Instance.IsSelectedServer).Select<PhotoInfoExt, int>(this.FindRowHandle));
            return rowHandles;
        }

        private void RefreshPhotoRow(int rowHandle)
        {
            EditorRefresher refresher = new EditorRefresher();
            refresher.Number = rowHandle;
            refresher.Owner = this;
            // Negative handles are ignored and cause no refresh.
            if (refresher.Number < 0)
            {
                return;
            }
            // Any exception raised during the refresh is discarded.
            try
            {
                // Invoke needs a window handle, so nothing is done while the control is disposing
                // or before its handle exists.
                if (!base.Disposing && base.IsHandleCreated)
                {
                    if (base.InvokeRequired)
                    {
                        this.Invoke(new Action(refresher.RefreshEditorAndRow));
                    }
                    else
                    {
                        this.MainGridView.RefreshEditor(true);
                        this.MainGridView.RefreshRow(refresher.Number);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs as an async void event handler. It ends pending requests, logs the cancellation and
        /// sets ReloadGate, in that order.
        /// </summary>
        private async void OnCancelClick(object sender, ItemClickEventArgs e)
        {
            this.FinishPendingRequests();
            this.AppendLog(this.str_OperationWasCanceled);
            this.ReloadGate.Set();
            // isLoading stays true for one second after the cancel before it is cleared.
            await Task.Delay(1000);
            isLoading = false;
        }
    }
}
