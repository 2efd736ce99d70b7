/*
 * Fetches photos from online devices and tracks their state in a photo grid. QueuePhotoRequests
 * groups the chosen photos by device and unit and sends each device a time-window request.
 * DownloadPhotoGroups asks each device for the files and maps the per-file results onto row
 * statuses. SavePhotoFile writes received bytes to disk with retries. Both request paths set
 * LockedState while work is pending. CancelLoading releases requests, raises CancelSignal, which
 * stops SavePhotoFile's retry wait early, and clears LockedState after a short delay.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AutoGRAPHShell.Data;
using AutoGRAPHShell.Properties;
using AutoGRAPHShell.UI.Controls.Common;
using AutoGRAPHShell.UI.Modules.DeviceDataHandler;
using DataLoader;
using DataLoaderCommon;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using TKCommon;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class PhotoLoaderUC : UserControl
    {
        /// <summary>
        /// Groups by device, then by DeviceUnitRegisterId, and issues one sync request per unit. A
        /// CountdownEvent tracks completion, and LockedState is cleared only after it is fully
        /// signalled.
        /// </summary>
        private void QueuePhotoRequests(List<PhotoInfoExt> photoInfos, Dictionary<int, Guid> devicesId)
        {
            //Выбираем фотории для загрузки
            var photoInfosXXX = photoInfos
                .Where(e => e.Device != null)
                .GroupBy(device => device.Device)
                .ToDictionary(device => device.Key,
                    device => device.ToList());

            // The countdown size is the number of distinct unit ids among items already in
            // LoadingFromDevice status on entry.
            var count = photoInfos.Where(e => e.Status == PhotoStatuses.LoadingFromDevice).Select(e => e.DeviceUnitRegisterId).Distinct().Count();

            var cdEvent = new CountdownEvent(count);
            LockedState = true;
            foreach (var deviceInfo in photoInfosXXX)
            {
                foreach (var photoInfosGroupByUnitNumber in deviceInfo.Value
                    .GroupBy(dl => dl.DeviceUnitRegisterId).ToDictionary(p => p.Key, p => p.ToList()))
                {
                    if (!photoInfosGroupByUnitNumber.Value.Any())
                        return;

                    // The request window runs from the earliest photo time to 30 seconds after the
                    // latest. For example, photos at 10:00:00 and 10:02:00 give a window of
                    // 10:00:00 to 10:02:30.
                    var startTime = photoInfosGroupByUnitNumber.Value.Min(dl => dl.SDUtc);
                    var finishTime = photoInfosGroupByUnitNumber.Value.Max(dl => dl.SDUtc).AddSeconds(30);

                    if (photoGrid.DataSource is List<PhotoInfoExt> gridPhotoInfos)
                    {
                        // Every grid row of the same unit whose time falls in the window is
                        // marked. This can include rows that were not in photoInfos.
                        foreach (var photoInfoExt in gridPhotoInfos
                            .Where(e => e.Device != null)
                            .Where(e => (e.DeviceUnitRegisterId == photoInfosGroupByUnitNumber.Key) && (e.SDUtc >= startTime) && (e.SDUtc <= finishTime)))
                        {
                            photoInfoExt.Selected = true;
                            photoInfoExt.Status = PhotoStatuses.LoadingFromDevice;
                            ExecUpdateRowAction(photoInfoExt.RowHandle);
                        }
                        photoGrid.RefreshDataSource();
                    }

                    // Reuses the first photo's PhotoRequestResult and overwrites its window. The
                    // same object is therefore shared by the request and that photo.
                    var requestResult = photoInfosGroupByUnitNumber.Value.FirstOrDefault().PhotoRequestResult;
                    requestResult.SDUTC = startTime;
                    requestResult.EDUTC = finishTime;

                    var numbers = new Dictionary<int, int>();
                    numbers.Add(photoInfosGroupByUnitNumber.Key, 0);

                    // A plain ContinueWith has no UI scheduler, so the grid refresh inside goes
                    // through Invoke. Each photo's Status is restored from StatusOrigin once the
                    // device call ends.
                    deviceInfo.Key.PhotoRequestChangeAsync(requestResult, PhotoRequestType.Sync).ContinueWith(result =>
                    {
                        foreach (var photoInfoExt in photoInfosGroupByUnitNumber.Value)
                        {
                            photoInfoExt.Status = photoInfoExt.StatusOrigin;
                            photoInfoExt.Selected = false;
                            photoInfoExt.SetProgressUI(ToolProgressBarStateEnum.Disabled);
                        }
                        Invoke(new Action(() => photoGrid.RefreshDataSource()));

                        // Each finished unit request signals once. The final continuation below
                        // waits for count signals.
                        cdEvent.Signal();
                    });
                }
            }

#pragma warning disable 4014
            // The wait runs on a worker thread so the UI thread is not blocked. The returned task
            // is not awaited, so this method returns at once.
            Task.Factory.StartNew(cdEvent.Wait).ContinueWith(cdEvent2 =>
            {
                // Only photos with an ItemInfo later than DateTime.MinValue copy it into
                // ItemInfoActual.
                foreach (var photoInfoExt in photoInfos.Where(e => e.ItemInfo > DateTime.MinValue))
                {
                    photoInfoExt.ItemInfoActual = photoInfoExt.ItemInfo;
                }
                LockedState = false;
            });
#pragma warning restore 4014
        }

        /// <summary>
        /// Items without a Device are ignored. If none remain, the method returns before
        /// LockedState is set.
        /// </summary>
        private void DownloadPhotoGroups(List<PhotoInfoExt> e, CountdownEvent cdEvent = null)
        {
            var devices = e
                .Where(e2 => e2.Device != null)
                .GroupBy(dl => dl.Device)
                .ToDictionary(dl => dl.Key, dl => dl.ToList());

            var countLoaded = 0;
            var countAll = e.Count();
            var jobMaxStatus = devices.Count;

            if (jobMaxStatus == 0)
                return;

            LockedState = true;

            foreach (var device in devices)
            {
                // Builds one file request per photo, carrying both full UUIDs so the device can
                // identify the file and photo.
                var getFileItems =
                    device.Value.Select(e2 => new ResponseFileItem()
                    {
                        FileName = e2.FileName,
                        DeviceUnitNumberId = e2.DeviceUnitRegisterId,
                        FileUid = e2.FileUUIDFull,
                        PhotoID = e2.PhotoUUIDFull
                    }).ToArray();

                // FileProgress is passed as the per-file progress callback. The continuation reads
                // d2.Result, which rethrows if the device call failed.
                device.Key.GetFileAsync(getFileItems, FileProgress).ContinueWith(d2 =>
                {
                    foreach (var d2Data in d2.Result)
                    {
                        // Matches by unit id and file name, so each result lands on its own row.
                        var p = e.FirstOrDefault(e2 => e2.DeviceUnitRegisterId == d2Data.DeviceUnitNumberId && e2.FileName == d2Data.FileName);

                        // GetFileStatus sets only StatusOrigin, the value QueuePhotoRequests later
                        // restores. New and LoadOnDevice both count as NotFound, and any other
                        // value throws inside the continuation.
                        switch (d2Data.Status)
                        {
                            case GetFileStatus.New:
                                {
                                    p.StatusOrigin = PhotoStatuses.NotFound;
                                }
                                break;
                            case GetFileStatus.LoadOnDevice:
                                {
                                    p.StatusOrigin = PhotoStatuses.NotFound;
                                }
                                break;
                            case GetFileStatus.Ready:
                                {
                                    p.StatusOrigin = PhotoStatuses.Loaded;
                                }
                                break;
                            case GetFileStatus.Error:
                                {
                                    p.StatusOrigin = PhotoStatuses.Error;
                                }
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }

                        // FileStatus.Ready sets the visible Status to Loaded and deselects the
                        // row. NotExist leaves Status as it was.
                        switch (d2Data.FileStatus)
                        {
                            case FileStatus.NotExist:
                                break;
                            case FileStatus.Ready:
                                {
                                    p.Status = PhotoStatuses.Loaded;
                                    p.Selected = false;
                                }
                                break;
                            default:
                                throw new ArgumentOutOfRangeException();
                        }

                        // A RowHandle of -1 or lower means the item has no visible grid row, so no
                        // row update is made.
                        if (p.RowHandle > -1)
                        {
                            ExecUpdateRowAction(p.RowHandle);
                        }
                    }
                });
            }
        }

        /// <summary>
        /// Marshals a single row refresh onto the UI thread through Invoke, which blocks until the
        /// refresh runs.
        /// </summary>
        private void InvokeOnUi(int rowHandle)
        {
            Invoke(new Action(() => gridView.RefreshRow(rowHandle)));
        }

        /// <summary>
        /// Returns the row handle of every item in the grid's list that has a Device. Selection is
        /// not checked. The list is empty when the data source is missing or is not a List of
        /// PhotoInfoExt.
        /// </summary>
        private List<int> GetSelectedRowHandles()
        {
            var idAvailableDevices = new List<int>();
            if (gridView.DataSource != null)
            {
                var dataSource = gridView.DataSource as List<PhotoInfoExt>;
                if (dataSource != null)
                {
                    idAvailableDevices
                        .AddRange(dataSource
                            .Where(e => (e.Device != null))
                            .Select(GetRowHandle));
                }
            }

            return idAvailableDevices;
        }

        private void SavePhotoFile(DataLoader.GetFileItem e, PhotoInfoExt f)
        {
            var photoContent = e.Data;
            string photoFullName;
            string photoFullPath;
            // The file path is PhotoFolder combined with the photo's FullFileName, which may
            // contain subfolders. The directory part is created on demand below.
            photoFullName = Path.Combine(PhotoFolder, f.FullFileName);
            photoFullPath = Path.GetDirectoryName(photoFullName);

            // Allows up to three attempts. Each failure waits pollInterval on CancelSignal before
            // retrying.
            int retry = 3;
            while (retry > 0)
            {
                try
                {
                    //Возможен вход
                    //System.IO.DirectoryNotFoundException: "Could not find a part of the path
                    //Необходимо в этом случае вызвать создание папки.
                    if (photoFullPath != null)
                    {
                        if (Directory.Exists(photoFullPath) == false)
                            Directory.CreateDirectory(photoFullPath);
                    }

                    File.WriteAllBytes(photoFullName, photoContent);
                    f.Status = PhotoStatuses.Loaded;
                    f.Selected = false;
                    f.Percent = 100;
                    if (f.RowHandle > -1)
                    {
                        ExecUpdateRowAction(f.RowHandle);
                    }

                    break;
                }
                catch (Exception)
                {
                    retry--;
                    // If cancellation is signalled during the wait, the loop exits with retry
                    // above zero. The photo then keeps its current status instead of being set to
                    // Error.
                    if (CancelSignal.WaitOne(pollInterval))
                        break;

                    continue;
                }
            }

            // Reached with retry at zero only after three failures in a row, for example 3 to 2 to
            // 1 to 0.
            if (retry == 0)
            {
                f.Status = PhotoStatuses.Error;
                if (f.RowHandle > -1)
                {
                    ExecUpdateRowAction(f.RowHandle);
                }
            }
        }

        /// <summary>
        /// This is an async void event handler. ReleasePhotoRequests runs before CancelSignal is
        /// set, and LockedState stays on for one more second so in-flight callbacks can see the
        /// cancel before the UI unlocks.
        /// </summary>
        private async void CancelLoading(object sender, ItemClickEventArgs e)
        {
            ReleasePhotoRequests();
            AppendLogMessage(str_OperationWasCanceled);
            CancelSignal.Set();

            await Task.Delay(1000);
            LockedState = false;
        }
    }
}
