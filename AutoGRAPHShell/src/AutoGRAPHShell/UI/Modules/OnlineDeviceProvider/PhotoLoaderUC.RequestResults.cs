/*
 * Runs as task continuations that track photo requests sent to devices through an IDataLoader and
 * turn the results into PhotoInfoExt rows in the photo grid. HandlePhotoRequestResult reads one
 * request's status and, while the request is still in progress, asks for its state again and
 * reattaches itself to that call, so each device is polled in a chain until a final status
 * arrives. HandleFileListResult processes a batch of file lists keyed by row handle and keeps only
 * files not already in PhotoFolder. Both methods share the Photos list, a CountdownEvent that
 * their exits signal, and ReloadGate, which is polled with WaitOne to stop work early. Progress
 * for the row is recalculated after every callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AGInterfaces;
using AGInterfaces.UI;
using AutoGRAPHShell.Classes;
using DataLoader;
using NLog;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    public partial class PhotoLoaderUC : UserControl
    {
        /// <summary>
        /// Handles one step of a device's photo request. rowHandle keys both guids and percents.
        /// lastState holds the log text written on the previous step, so a repeated status is not
        /// logged twice. percents keeps 0–100 per device, and the finally block averages those
        /// values into the row's progress.
        /// </summary>
        private void HandlePhotoRequestResult(
            Task<PhotoRequestResult> task,
            int rowHandle,
            IDataLoader loader,
            string lastState,
            Dictionary<int, Guid> guids,
            CountdownEvent countdownEvent,
            Dictionary<int, int> percents)
        {
            // A zero timeout only tests whether ReloadGate is signaled. If it is, the device's
            // photos are reset and its countdown slot is released without reading the result.
            if (ReloadGate.WaitOne(0))
            {
                ShowDevicePhotos(rowHandle);
                countdownEvent.Signal();
                return;
            }

            try
            {
                // Result throws AggregateException if the task faulted, and the first catch block
                // below handles that.
                var result = task.Result;
                switch (result.Status)
                {
                    case PhotoRequestStatus.Canceled:
                        ShowDevicePhotos(rowHandle);
                        AppendLog(str_RequestWasDeletedByTimeout);
                        countdownEvent.Signal();
                        // Setting the device to 100 lets the average in the finally block count
                        // this device as finished.
                        percents[rowHandle] = 100;
                        break;
                    case PhotoRequestStatus.LoadingList:
                    case PhotoRequestStatus.LoadingPhotos:
                    case PhotoRequestStatus.Waiting:
                        // The one-second wait also spaces out the polls. It returns early only if
                        // ReloadGate is signaled during that second.
                        if (ReloadGate.WaitOne(1000))
                        {
                            ShowDevicePhotos(rowHandle);
                            countdownEvent.Signal();
                            return;
                        }
                        // The cast truncates, so a PercentCompleted of 42.9 is stored as 42.
                        percents[rowHandle] = (int)result.PercentCompleted;
                        string deviceLabel = BuildPhotoLabel(rowHandle, guids);
                        string state = string.Empty;
                        var status = result.Status;
                        switch (status)
                        {
                            case PhotoRequestStatus.LoadingList:
                                state = string.Format(str_LoadingListFromDevice, deviceLabel, result.PercentCompleted);
                                break;
                            case PhotoRequestStatus.LoadingPhotos:
                                state = string.Format(str_LoadingPhotosFromDevice, deviceLabel, result.PercentCompleted, result.FileCount);
                                break;
                            case PhotoRequestStatus.Waiting:
                                state = string.Format(str_WaitingForDeviceResponse, deviceLabel);
                                break;
                        }

                        // The state string contains the percentage, so every change in progress
                        // produces a new log line, while a long Waiting status is logged only
                        // once.
                        if (state != lastState)
                        {
                            AppendLog(state);
                        }
                        // Asks the loader for the request's state again and handles the answer
                        // with this same method, passing the current state as the next lastState.
                        // The chain goes on until a final status is reached.
                        loader.PhotoRequestChangeAsync(result, PhotoRequestType.GetState).ContinueWith(x => HandlePhotoRequestResult(x, rowHandle, loader, state, guids, countdownEvent, percents));
                        break;
                    case PhotoRequestStatus.Success:
                        try
                        {
                            percents[rowHandle] = 100;
                            var files = result.Entries;
                            var guid = guids[rowHandle];
                            var elementNodeInfo = Shell.GetElementNodeInfo(ElementType.DataProvider, guid);
                            // Fallback display name used when the shell has no node for the
                            // device's guid.
                            string deviceName = "Ошибка";
                            string devStringName = string.Empty;
                            if (elementNodeInfo != null)
                            {
                                deviceName = elementNodeInfo.Name;
                                var prop = new RegistryProperty("string_name");
                                // Fills prop with the device's "string_name" property. Any value
                                // that is not a string is treated as empty.
                                Shell.PropertiesRegistry.GetProps(ElementType.DataProvider, guid, false, prop, DateTime.MinValue);
                                devStringName = prop.value is string ? (string)prop.value : string.Empty;
                            }

                            string name = deviceName + " (" + (string.IsNullOrEmpty(devStringName) ? "" : devStringName);
                            // Keeps only the files whose names start with "00001" and end with
                            // "ftp", and tags each one with the device's row handle.
                            var photosInfos = files
                                .Where(x => x.FileName.StartsWith("00001") && x.FileName.EndsWith("ftp"))
                                .Select(x => new PhotoInfoExt(x, rowHandle, deviceName, devStringName, loader))
                                .ToList();
                            if (photosInfos.Count > 0)
                            {
                                AppendLog(string.Format(str_ListOfPhotosFromDeviceLoaded, name, photosInfos.Count));
                                Photos = Photos ?? new List<PhotoInfoExt>();
                                Photos.AddRange(photosInfos);
                                // Invoke runs CheckPhotosPresenсe on the control's UI thread,
                                // because this code runs as a task continuation.
                                Invoke(new Action(CheckPhotosPresenсe));
                            }
                            else
                            {
                                AppendLog(string.Format(str_NoNewPhotosFromDevice, name));
                            }
                        }
                        finally
                        {
                            // The countdown is signaled even if building the photo list throws, so
                            // the batch wait is not left one short.
                            countdownEvent.Signal();
                        }

                        break;
                    case PhotoRequestStatus.Downloading:
                        // Every photo still marked OnDevice is switched to OnServer before the
                        // download starts, whichever device it belongs to.
                        var photos = photoGrid.DataSource as List<PhotoInfoExt>;
                        if (photos != null)
                        {
                            var downloading = photos.Where(x => x.Status == PhotoStatuses.OnDevice).ToList();
                            foreach (var device in downloading)
                            {
                                device.Status = PhotoStatuses.OnServer;
                                RefreshPhotoRow(device.RowHandle);
                            }

                            // If ReloadGate is signaled after the statuses change, the request is
                            // cancelled and the downloads are not started.
                            if (ReloadGate.WaitOne(0))
                            {
                                loader.PhotoRequestChangeAsync(task.Result, PhotoRequestType.Cancel);
                                countdownEvent.Signal();
                                return;
                            }

                            // The countdown is handed to StartFileDownloads, and this branch does
                            // not signal it itself.
                            StartFileDownloads(downloading, countdownEvent);
                            percents[rowHandle] = 100;
                        }

                        // Once the downloads are handed off, the device request is closed with
                        // Cancel.
                        loader.PhotoRequestChangeAsync(result, PhotoRequestType.Cancel);
                        break;
                    case PhotoRequestStatus.NoConnection:
                        // The request is cancelled, the failure is logged, and the device's photos
                        // return to OnDevice before its slot is released.
                        loader.PhotoRequestChangeAsync(task.Result, PhotoRequestType.Cancel);
                        string label = BuildPhotoLabel(rowHandle, guids);
                        AppendLog(string.Format(str_ConnectionMissing, label));
                        ShowDevicePhotos(rowHandle);
                        countdownEvent.Signal();
                        percents[rowHandle] = 100;
                        break;
                }
            }
            catch (AggregateException ex)
            {
                AppendLog(string.Format(str_ErrorHasOccured, ex.InnerExceptions[0].Message));
                GlobalSettings.LogError(string.Format(str_ErrorHasOccured, ex.Message), ex);
                // The else branch retries only when the task itself ran to completion and
                // lastState is not yet the timeout marker. A second failure in the retried chain,
                // or a faulted or canceled task, ends the request here.
                if (lastState == str_RequestWasDeletedByTimeout || task.Status != TaskStatus.RanToCompletion)
                {
                    try
                    {
                        // For a faulted task, reading task.Result throws again, so the empty catch
                        // keeps the cleanup steps below running.
                        loader.PhotoRequestChangeAsync(task.Result, PhotoRequestType.Cancel);
                    }
                    catch (Exception)
                    {
                    }
                    ShowDevicePhotos(rowHandle);
                    countdownEvent.Signal();
                }
                else
                {
                    // Waits up to three seconds before retrying, and stops early with Cancel if
                    // ReloadGate is signaled.
                    if (ReloadGate.WaitOne(3000))
                    {
                        loader.PhotoRequestChangeAsync(task.Result, PhotoRequestType.Cancel);
                        ShowDevicePhotos(rowHandle);
                        countdownEvent.Signal();
                        return;
                    }

                    // Passes the timeout marker as lastState, so a further AggregateException in
                    // this chain takes the cancel path above rather than retrying again.
                    loader.PhotoRequestChangeAsync(task.Result, PhotoRequestType.GetState).ContinueWith(x => HandlePhotoRequestResult(x, rowHandle, loader, str_RequestWasDeletedByTimeout, guids, countdownEvent, percents));
                }
            }
            catch (Exception ex)
            {
                AppendLog(string.Format(str_ErrorHasOccured, ex.Message + (ex.InnerException != null ? "\n" + ex.InnerException.Message : "")));
                GlobalSettings.LogError(string.Format(str_ErrorHasOccured, ex.Message), ex);
                try
                {
                    loader.PhotoRequestChangeAsync(task.Result, PhotoRequestType.Cancel);
                }
                catch (Exception)
                {
                }

                ShowDevicePhotos(rowHandle);
                countdownEvent.Signal();
            }
            finally
            {
                // Averages per-device progress. For example, with three devices at 100, 50 and 0,
                // worked is 150, and 150 / 3 gives 50. This assumes InitialCount equals the number
                // of devices.
                int worked = percents.Sum(x => x.Value);
                UpdateRowOnUi((int)((double)worked / countdownEvent.InitialCount));
            }
        }

        /// <summary>
        /// Sets every grid photo whose RowHandle matches back to OnDevice and redraws its row.
        /// Nothing happens when the grid's DataSource is not a PhotoInfoExt list.
        /// </summary>
        private void ShowDevicePhotos(int rowHandle)
        {
            var photosInfos = photoGrid.DataSource as List<PhotoInfoExt>;
            if (photosInfos != null)
            {
                var notDowloading = photosInfos.Where(x => x.RowHandle == rowHandle).ToList();
                foreach (var device in notDowloading)
                {
                    device.Status = PhotoStatuses.OnDevice;
                    RefreshPhotoRow(device.RowHandle);
                }
            }
        }

        /// <summary>
        /// Turns the per-device file lists in task.Result into PhotoInfoExt entries, skipping files
        /// already downloaded. The countdown is signaled exactly once per call, in the finally
        /// block.
        /// </summary>
        private void HandleFileListResult(Task<Dictionary<int, GetFileListResult>> task,
                  Dictionary<int, Guid> guids,
                  IDataLoader loader,
                  CountdownEvent countdownEvent)
        {
            try
            {
                // IsCompleted is also true for faulted and canceled tasks. For those, reading
                // Result throws and the catch below logs it.
                if (task.IsCompleted)
                {
                    string photoFolder = PhotoFolder;
                    foreach (var item in task.Result)
                    {
                        List<ResponseFileItem> ftpFiles = new List<ResponseFileItem>();
                        var fileList = item.Value.Items;
                        for (int i = 0; i < fileList.Length; ++i)
                        {
                            var file = fileList[i];
                            // If ReloadGate is signaled, the method returns at once. The finally
                            // block still signals the countdown and updates progress.
                            if (ReloadGate.WaitOne(0))
                            {
                                return;
                            }

                            var fileName = System.IO.Path.Combine(photoFolder, file.FileName);
                            // A file already present under PhotoFolder with the same name is
                            // treated as downloaded and left out.
                            if (System.IO.File.Exists(fileName))
                            {
                                continue;
                            }

                            ftpFiles.Add(file);
                        }

                        var guid = guids[item.Key];
                        var elementNodeInfo = Shell.GetElementNodeInfo(ElementType.DataProvider, guid);
                        string deviceName = "Ошибка";
                        string devStringName = string.Empty;
                        if (elementNodeInfo != null)
                        {
                            deviceName = elementNodeInfo.Name;
                            var prop = new RegistryProperty("string_name");
                            Shell.PropertiesRegistry.GetProps(ElementType.DataProvider, guid, false, prop, DateTime.MinValue);
                            devStringName = prop.value is string ? (string)prop.value : string.Empty;
                        }

                        string name = deviceName + " (" + (string.IsNullOrEmpty(devStringName) ? "" : devStringName);
                        // item.Key is the device's row handle. It also selects the device's guid
                        // from guids.
                        var photosInfos = ftpFiles
                                    .Select(x => new PhotoInfoExt(x, item.Key, deviceName, devStringName, loader))
                                    .ToList();
                        if (photosInfos.Count > 0)
                        {
                            AppendLog(string.Format(str_ListOfPhotosFromDeviceLoaded, name, photosInfos.Count));
                            Photos = Photos ?? new List<PhotoInfoExt>();
                            Photos.AddRange(photosInfos);
                            Invoke(new Action(CheckPhotosPresenсe));
                        }
                        else
                        {
                            AppendLog(string.Format(str_NoNewPhotosFromDevice, name));
                        }
                    }
                }
                else if (task.IsFaulted)
                {
                    AppendLog(string.Format(str_ErrorDownloadingListOfPhotosFromServer, loader.Host, task.Exception.Message));
                    GlobalSettings.LogError(string.Format(str_ErrorDownloadingListOfPhotosFromServer, loader.Host, task.Exception.Message), task.Exception);
                }
            }
            catch (Exception ex)
            {
                AppendLog(string.Format(str_ErrorDownloadingListOfPhotosFromServer, loader.Host, ex.Message));
                GlobalSettings.LogError(string.Format(str_ErrorDownloadingListOfPhotosFromServer, loader.Host, ex.Message), ex);
            }
            finally
            {
                countdownEvent.Signal();
                // Shows completed callbacks as a percentage. For example, with InitialCount 4 and
                // CurrentCount 1 after this signal, the result is (4 − 1) / 4 × 100 = 75.
                UpdateRowOnUi((int)((double)(countdownEvent.InitialCount - countdownEvent.CurrentCount) / countdownEvent.InitialCount * 100d));
            }
        }

        /// <summary>
        /// Renumbers each item in the grid's list so that its RowHandle equals its index, starting
        /// at 0. RefreshPhotoRow is called with RowHandle values in this file. An empty or missing
        /// list leaves nothing to change.
        /// </summary>
        private void AssignRowHandles()
        {
            var all = photoGrid.DataSource as List<PhotoInfoExt>;
            if (all == null)
            {
                return;
            }

            for (int i = 0; i < all.Count; ++i)
            {
                all[i].RowHandle = i;
            }
        }
    }
}
