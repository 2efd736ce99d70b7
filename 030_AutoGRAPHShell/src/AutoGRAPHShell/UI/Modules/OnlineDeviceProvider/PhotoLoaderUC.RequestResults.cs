/*
 * Handles the outcome of asynchronous photo requests sent through an IDataLoader for several
 * devices, each identified by a request index that maps to a device Guid. ProcessPhotoRequest
 * reacts to one request's status. It polls again while the device is still busy, turns a finished
 * list into new grid rows, marks downloaded photos and deletes the server-side request. When that
 * request is finished it signals a shared CountdownEvent. ProcessFileListResponse does similar
 * work for a batch of file lists and adds only files that are absent from PhotoFolder. Both
 * methods share CancelSignal, the LoadedPhotos list and the photoGrid data source, and report
 * overall progress through InvokeOnUi.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AutoGRAPHShell.Classes;
using DataLoader;
using AGInterfaces;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class PhotoLoaderUC : UserControl
    {
        /// <summary>
        /// Handles one completed request task. It bundles the per-request state into a
        /// RequestContext2 so that later continuations can reuse it. It signals the countdown once
        /// the request reaches a final state, and leaves it unsignalled while status polling
        /// continues.
        /// </summary>
        private void ProcessPhotoRequest(Task<PhotoRequestResult> task, int requestIndex, IDataLoader loader, string lastMessage, Dictionary<int, Guid> deviceIds, CountdownEvent countdown, Dictionary<int, int> progress)
        {
            var request = new PhotoLoaderUC.RequestContext2();
            request.Owner = this;
            request.RequestIndex = requestIndex;
            request.Loader = loader;
            request.DeviceIds = deviceIds;
            request.Countdown = countdown;
            request.Progress = progress;
            // WaitOne(0) only tests whether cancellation was requested, without blocking. A
            // cancelled request reverts its grid rows to OnDevice and counts as finished.
            if (this.CancelSignal.WaitOne(0))
            {
                ShowDevicePhotoState(request.RequestIndex);
                request.Countdown.Signal();
            }
            else
            {
                try
                {
                    var result = new PhotoLoaderUC.ResultContext();
                    result.Request = request;
                    // If the task faulted, reading Result rethrows its error as an
                    // AggregateException, which the first catch below handles.
                    result.Result = task.Result;
                    switch (result.Result.Status)
                    {
                        case PhotoRequestStatus.DeletedByTimeout:
                            ShowDevicePhotoState(result.Request.RequestIndex);
                            AppendLogMessage(str_RequestWasDeletedByTimeout);
                            result.Request.Countdown.Signal();
                            result.Request.Progress[result.Request.RequestIndex] = 100;
                            break;
                        case PhotoRequestStatus.LoadingList:
                        case PhotoRequestStatus.LoadingPhotos:
                        case PhotoRequestStatus.WaitingForDevice:
                            var status = new PhotoLoaderUC.StatusContext();
                            status.Parent = result;
                            // Waiting up to 1000 ms serves as the delay between status polls, and
                            // cancellation can cut that delay short.
                            if (this.CancelSignal.WaitOne(1000))
                            {
                                ShowDevicePhotoState(status.Parent.Request.RequestIndex);
                                status.Parent.Request.Countdown.Signal();
                                return;
                            }
                            // Stores this request's own percentage. The finally block averages
                            // these values across all requests.
                            status.Parent.Request.Progress[status.Parent.Request.RequestIndex] = status.Parent.Result.PercentCompleted;
                            string label = BuildElementLabel(status.Parent.Request.RequestIndex, status.Parent.Request.DeviceIds);
                            PhotoRequestStatus currentStatus = status.Parent.Result.Status;
                            status.Message = string.Empty;
                            switch (currentStatus)
                            {
                                case PhotoRequestStatus.LoadingList:
                                    status.Message = string.Format(str_LoadingListFromDevice + "%", label, status.Parent.Result.PercentCompleted);
                                    break;
                                case PhotoRequestStatus.LoadingPhotos:
                                    status.Message = string.Format(str_LoadingPhotosFromDevice + "%", label, status.Parent.Result.PercentCompleted, status.Parent.Result.FileCount);
                                    break;
                                case PhotoRequestStatus.WaitingForDevice:
                                    status.Message = string.Format(str_WaitingForDeviceResponse, label);
                                    break;
                            }
                            // Compares against the message passed in, so that repeated polls with
                            // unchanged text do not flood the log.
                            if (status.Message != lastMessage)
                                AppendLogMessage(status.Message);
                            // The countdown is not signalled in this branch, so the request stays
                            // pending until a later GetStatus result reaches a final status.
                            status.Parent.Request.Loader.PhotoRequestChangeAsync(status.Parent.Result, PhotoRequestType.GetStatus).ContinueWith(status.ContinueRequest);
                            break;
                        case PhotoRequestStatus.ListLoaded:
                            try
                            {
                                var device = new PhotoLoaderUC.DeviceItemContext();
                                device.Parent = result;
                                device.Parent.Request.Progress[device.Parent.Request.RequestIndex] = 100;
                                var entries = device.Parent.Result.Entries;
                                var deviceId = device.Parent.Request.DeviceIds[device.Parent.Request.RequestIndex];
                                var nodeInfo = ((IAutoGRAPHShell)AutoGraphShell).GetElementNodeInfo(ElementType.Fragment, deviceId);
                                // If the element node is not found, the label falls back to "::"
                                // with an empty connection string.
                                device.DeviceName = "::";
                                device.ConnectionString = string.Empty;
                                if (nodeInfo != null)
                                {
                                    device.DeviceName = nodeInfo.Name;
                                    var property = new RegistryProperty("OnlineConnectionString");
                                    ((IAutoGRAPHShell)AutoGraphShell).PropertiesRegistry.GetProps(ElementType.Fragment, deviceId, false, property, default(DateTime));
                                    device.ConnectionString = (property.value is string) ? (string)property.value : string.Empty;
                                }
                                // For example, the name "Truck 7" with an empty connection string
                                // gives the label "Truck 7\".
                                var deviceLabel = device.DeviceName + "\\" + (string.IsNullOrEmpty(device.ConnectionString) ? string.Empty : device.ConnectionString);
                                // Keeps only entries that pass IsNewEntry and turns each one into
                                // a PhotoInfoExt bound to this device's context.
                                var newPhotos = entries
                                    .Where(PhotoLoaderUC.DelegateCache.DelegateTargets.IsNewEntry)
                                    .Select(device.CreatePhotoInfo)
                                    .ToList();
                                if (newPhotos.Count > 0)
                                {
                                    AppendLogMessage(string.Format(this.str_ListOfPhotosFromDeviceLoaded, deviceLabel, newPhotos.Count));
                                    // LoadedPhotos is created lazily and added to by every request
                                    // that finds new photos.
                                    if (this.LoadedPhotos == null)
                                    {
                                        this.LoadedPhotos = new List<PhotoInfoExt>();
                                    }
                                    this.LoadedPhotos.AddRange(newPhotos);
                                    // Invoke runs ShowLoadedPhotos on the UI thread and blocks
                                    // this worker until it finishes.
                                    this.Invoke(new Action(device.Parent.Request.ShowLoadedPhotos));
                                }
                                else
                                {
                                    AppendLogMessage(string.Format(this.str_NoNewPhotosFromDevice, deviceLabel));
                                }
                            }
                            finally
                            {
                                // Signalling in finally means a failure while building the list
                                // still releases this request's slot in the countdown.
                                result.Request.Countdown.Signal();
                            }
                            break;
                        case PhotoRequestStatus.PhotosLoaded:
                            // Only rows already bound to the grid are updated. If the data source
                            // is not a List<PhotoInfoExt>, this branch skips straight to deleting
                            // the request.
                            var photos = this.photoGrid.DataSource as List<PhotoInfoExt>;
                            if (photos != null)
                            {
                                var requestPhotos = photos.Where(result.Request.MatchesRequest).ToList();
                                foreach (var photo in requestPhotos)
                                {
                                    photo.Status = PhotoStatuses.OnServer;
                                    RefreshRow(photo.RowHandle);
                                }
                                // Cancellation at this point deletes the server-side request and
                                // finishes without downloading.
                                if (CancelSignal.WaitOne(0))
                                {
                                    result.Request.Loader.PhotoRequestChangeAsync(task.Result, PhotoRequestType.Delete);
                                    result.Request.Countdown.Signal();
                                    return;
                                }
                                // Passes the countdown to DownloadPhotoGroups instead of
                                // signalling it here.
                                DownloadPhotoGroups(requestPhotos, result.Request.Countdown);
                                result.Request.Progress[result.Request.RequestIndex] = 100;
                            }
                            // Once the photos are handled, deletes the request on the server.
                            result.Request.Loader.PhotoRequestChangeAsync(result.Result, PhotoRequestType.Delete);
                            break;
                        case PhotoRequestStatus.ServerMissing:
                            result.Request.Loader.PhotoRequestChangeAsync(task.Result, PhotoRequestType.Delete);
                            AppendLogMessage(string.Format(str_ConnectionMissing, label = BuildElementLabel(result.Request.RequestIndex, result.Request.DeviceIds)));
                            ShowDevicePhotoState(result.Request.RequestIndex);
                            result.Request.Countdown.Signal();
                            result.Request.Progress[result.Request.RequestIndex] = 100;
                            break;
                    }
                }
                catch (AggregateException ae)
                {
                    this.AppendLogMessage(string.Format(
                        this.str_ErrorHasOccured,
                        ae.InnerExceptions[0].Message));
                    GlobalSettings.LogError(
                        string.Format(this.str_ErrorHasOccured, ae.Message),
                        ae);
                    // A task that ran to completion still has a readable Result. Unless
                    // lastMessage equals "done", the request is polled again after a 3 s pause
                    // that cancellation can interrupt.
                    if (lastMessage != "done" && task.Status == TaskStatus.RanToCompletion)
                    {
                        if (this.CancelSignal.WaitOne(3000))
                        {
                            request.Loader.PhotoRequestChangeAsync(task.Result, PhotoRequestType.Delete);
                            this.ShowDevicePhotoState(request.RequestIndex);
                            request.Countdown.Signal();
                            return;
                        }
                        // Restarts the polling chain through the request context's continuation
                        // instead of giving up on the request.
                        request.Loader.PhotoRequestChangeAsync(task.Result, PhotoRequestType.GetStatus).ContinueWith(request.ContinueRequest);
                    }
                    else
                    {
                        // The task may have faulted, in which case task.Result throws again. The
                        // delete attempt is therefore wrapped, and any failure is ignored before
                        // the request is marked finished.
                        try
                        {
                            request.Loader.PhotoRequestChangeAsync(task.Result, PhotoRequestType.Delete);
                        }
                        catch (Exception)
                        {
                        }
                        this.ShowDevicePhotoState(request.RequestIndex);
                        request.Countdown.Signal();
                    }
                }
                catch (Exception ex)
                {
                    // Shows the inner exception's message on its own line when one exists.
                    this.AppendLogMessage(string.Format(
                        this.str_ErrorHasOccured,
                        ex.Message + (ex.InnerException != null ? "\n" + ex.InnerException.Message : "")));
                    GlobalSettings.LogError(
                        string.Format(this.str_ErrorHasOccured, ex.Message),
                        ex);
                    // Same reasoning as above: reading task.Result may throw, so a failed cleanup
                    // must not stop the countdown signal.
                    try
                    {
                        request.Loader.PhotoRequestChangeAsync(task.Result, PhotoRequestType.Delete);
                    }
                    catch (Exception)
                    {
                    }
                    this.ShowDevicePhotoState(request.RequestIndex);
                    request.Countdown.Signal();
                }
                finally
                {
                    // Runs on every path, including early returns. For example, three requests at
                    // 100, 50 and 0 sum to 150, and 150 / 3 gives 50 percent.
                    int total = request.Progress.Sum(PhotoLoaderUC.DelegateCache.DelegateTargets.GetProgressValue);
                    this.InvokeOnUi((int)(total / (double)request.Countdown.InitialCount));
                }
            }
        }

        /// <summary>
        /// Reverts every grid photo belonging to the given request to OnDevice and redraws its row.
        /// It does nothing when the grid is not bound to a List&lt;PhotoInfoExt&gt;.
        /// </summary>
        private void ShowDevicePhotoState(int requestIndex)
        {
            var mark = new PhotoLoaderUC.DeviceMarkContext();
            mark.RequestIndex = requestIndex;
            if (!(this.photoGrid.DataSource is List<PhotoInfoExt> photos))
            {
                return;
            }
            // ToList takes a snapshot of the matching photos before their status is changed.
            foreach (var photo in photos.Where(mark.MatchesRequest).ToList())
            {
                photo.Status = PhotoStatuses.OnDevice;
                RefreshRow(photo.RowHandle);
            }
        }

        /// <summary>
        /// Handles a file-list reply keyed by request index. For each device it collects files not
        /// yet present in PhotoFolder and adds them as new photos. It always signals the countdown
        /// once, whatever the outcome.
        /// </summary>
        private void ProcessFileListResponse(Task<Dictionary<int, GetFileListResult>> task, Dictionary<int, Guid> deviceIds, IDataLoader loader, CountdownEvent countdown)
        {
            var fileList = new PhotoLoaderUC.FileListContext();
            fileList.Loader = loader;
            fileList.Owner = this;
            try
            {
                if (task.IsCompleted)
                {
                    string folder = PhotoFolder;
                    foreach (var entry in task.Result)
                    {
                        var item = new PhotoLoaderUC.FileItemContext();
                        item.Parent = fileList;
                        item.Entry = entry;
                        ResponseFileItem[] items = item.Entry.Value.Items;
                        List<ResponseFileItem> missingFiles = new List<ResponseFileItem>();
                        for (int index = 0; index < items.Length; index++)
                        {
                            ResponseFileItem file = items[index];
                            // Cancellation is checked for each file. Returning here still runs the
                            // finally block, so the countdown is signalled.
                            if (CancelSignal.WaitOne(0))
                            {
                                return;
                            }
                            // Each item is cast to GetFileItem to read its FileName. An item of
                            // another type throws, and the outer catch logs the error.
                            if (!File.Exists(Path.Combine(folder, ((GetFileItem)file).FileName)))
                            {
                                missingFiles.Add(file);
                            }
                        }

                        // The entry key is the request index, which selects the device Guid.
                        var deviceId = deviceIds[item.Entry.Key];
                        GroupOrElementInfo nodeInfo = ((IAutoGRAPHShell)AutoGraphShell).GetElementNodeInfo(ElementType.Fragment, deviceId);
                        item.DeviceName = "::";
                        item.ConnectionString = string.Empty;
                        if (nodeInfo != null)
                        {
                            item.DeviceName = nodeInfo.Name;
                            RegistryProperty property = new RegistryProperty("OnlineConnectionString");
                            ((IAutoGRAPHShell)AutoGraphShell).PropertiesRegistry.GetProps(ElementType.Fragment, deviceId, false, property, default(DateTime));
                            item.ConnectionString = (property.value is string) ? (string)property.value : string.Empty;
                        }
                        // Built the same way as the label in ProcessPhotoRequest, including the
                        // "::" fallback when the node is not found.
                        string deviceLabel = item.DeviceName + "\\" + ((string.IsNullOrEmpty(item.ConnectionString)) ? string.Empty : item.ConnectionString);
                        List<PhotoInfoExt> newPhotos = missingFiles
                            .Select(item.CreatePhotoInfo)
                            .ToList();
                        if (newPhotos.Count > 0)
                        {
                            AppendLogMessage(string.Format(this.str_ListOfPhotosFromDeviceLoaded, deviceLabel, newPhotos.Count));
                            if (this.LoadedPhotos == null)
                            {
                                this.LoadedPhotos = new List<PhotoInfoExt>();
                            }
                            this.LoadedPhotos.AddRange(newPhotos);
                            // Runs RefreshPhotos synchronously on the UI thread after LoadedPhotos
                            // has grown.
                            this.Invoke(new Action(item.Parent.RefreshPhotos));
                        }
                        else
                        {
                            AppendLogMessage(string.Format(this.str_NoNewPhotosFromDevice, deviceLabel));
                        }
                    }
                }
                else if (task.IsFaulted)
                {
                    this.AppendLogMessage(string.Format(
                        this.str_ErrorDownloadingListOfPhotosFromServer,
                        fileList.Loader.Host,
                        task.Exception.Message));
                    GlobalSettings.LogError(
                        string.Format(this.str_ErrorDownloadingListOfPhotosFromServer, fileList.Loader.Host, task.Exception.Message),
                        (task.Exception));
                }
            }
            catch (Exception ex)
            {
                this.AppendLogMessage(string.Format(
                    this.str_ErrorDownloadingListOfPhotosFromServer,
                    fileList.Loader.Host,
                    ex.Message));
                GlobalSettings.LogError(
                    string.Format(this.str_ErrorDownloadingListOfPhotosFromServer, fileList.Loader.Host, ex.Message),
                    ex);
            }
            finally
            {
                countdown.Signal();
                // Reports the fraction of replies handled so far. For example, with InitialCount 4
                // and CurrentCount 1 after signalling, (4 - 1) / 4 * 100 gives 75.
                InvokeOnUi((int)((countdown.InitialCount - countdown.CurrentCount) / (double)countdown.InitialCount * 100));
            }
        }

        /// <summary>
        /// Sets each photo's RowHandle to its index in the bound list, so that the handles passed
        /// to RefreshRow match the rows' positions in the grid.
        /// </summary>
        private void RenumberRowHandles()
        {
            var photos = photoGrid.DataSource as List<PhotoInfoExt>;

            if (null != photos)
            {
                for (int index = 0; index < photos.Count; index++)
                {
                    photos[index].RowHandle = index;
                }
            }
        }
    }
}
