using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DataLoader;

namespace AutoGRAPHShell.UI.Modules.OnlineDeviceProvider
{
    /// <summary>
    /// The states the photo loader's requests run with: the lists asked of the servers, the photo
    /// requests sent to the devices, the files fetched from the servers, and the selectors of its
    /// queries (DelegateCache).
    /// </summary>
    public partial class PhotoLoaderUC
    {
        /// <summary>A load is under way (the cancel button stops it).</summary>
        private volatile bool isLoading;

        /// <summary>The photo lists are being asked of the servers.</summary>
        private volatile bool _filterInProgress;

        /// <summary>Marks the listed photos already held in the photo folder as loaded and shows the list.</summary>
        private void CheckPhotosPresenсe()
        {
            string folder = PhotoFolder;
            if (Photos != null && !string.IsNullOrEmpty(folder))
            {
                foreach (PhotoInfoExt photo in Photos)
                {
                    if (File.Exists(Path.Combine(folder, photo.ShortFileName)))
                        photo.Status = PhotoStatuses.Loaded;
                }
            }
            photoGrid.DataSource = Photos;
            AssignRowHandles();
            photoGrid.RefreshDataSource();
        }

        private sealed partial class EditorRefresher
        {
            internal int Number;
            internal PhotoLoaderUC Owner;
        }

        /// <summary>One press of the load button: the devices' ids by port, and the end of all its requests.</summary>
        private sealed class RefreshContext
        {
            internal PhotoLoaderUC Owner;
            internal Dictionary<int, Guid> GuidByPort;

            internal void OnRefreshCompleted(Task task)
            {
                Owner._filterInProgress = false;
                if (Owner.IsDisposed || !Owner.IsHandleCreated)
                    return;
                Owner.BeginInvoke(new Action(() =>
                {
                    Owner.CheckPhotosPresenсe();
                    Owner.UpdateRowOnUi(100);
                }));
            }
        }

        /// <summary>The requests of one load: counted down as each ends; the request states by port.</summary>
        private sealed class PhotoBatchState
        {
            internal RefreshContext RefreshContext;
            internal CountdownEvent PendingCounter;
            internal Dictionary<int, int> PortStates;
        }

        /// <summary>The requests sent to one server in a load.</summary>
        private sealed class LoaderSyncContext
        {
            internal PhotoBatchState SyncState;
            internal IDataLoader Loader;

            internal void OnFileListLoaded(Task<Dictionary<int, GetFileListResult>> response)
            {
                SyncState.RefreshContext.Owner.HandleFileListResult(response, SyncState.RefreshContext.GuidByPort, Loader, SyncState.PendingCounter);
            }
        }

        /// <summary>The photo request sent to one device (its port) through a server.</summary>
        private sealed class PhotoRequestContext
        {
            internal LoaderSyncContext LoaderSyncContext;
            internal int Port;

            internal void OnPhotoRequestLoaded(Task<PhotoRequestResult> response)
            {
                PhotoBatchState state = LoaderSyncContext.SyncState;
                state.RefreshContext.Owner.HandlePhotoRequestResult(response, Port, LoaderSyncContext.Loader, string.Empty, state.RefreshContext.GuidByPort, state.PendingCounter, state.PortStates);
            }
        }

        /// <summary>The photos asked of the devices to be sent to the servers; counted down by device.</summary>
        private sealed class LoadContext
        {
            internal PhotoLoaderUC Owner;
            internal Dictionary<int, Guid> GuidByPort;
            internal CountdownEvent PendingCounter;

            internal void OnSyncCompleted(Task task)
            {
                Owner.isLoading = false;
                if (Owner.IsDisposed || !Owner.IsHandleCreated)
                    return;
                Owner.BeginInvoke(new Action(() =>
                {
                    Owner.photoGrid.RefreshDataSource();
                    Owner.UpdateRowOnUi(100);
                }));
            }
        }

        /// <summary>The requests of one load sent through one server.</summary>
        private sealed class DateLoadOuterContext
        {
            internal LoadContext SyncContext;
            internal IDataLoader Loader;
        }

        /// <summary>The period of photos asked of one device (its port).</summary>
        private sealed class DateRangeContext
        {
            internal DateLoadOuterContext DateLoadOuterContext;
            internal int Port;
            internal DateTime FromDate;
            internal DateTime ToDate;
            internal Dictionary<int, int> PortStates;

            internal bool IsInDateRange(PhotoInfoExt photo)
            {
                return photo.SerialNo == Port && photo.DT >= FromDate && photo.DT <= ToDate;
            }

            internal void OnDateRangeRequestFinished(Task<PhotoRequestResult> response)
            {
                LoadContext sync = DateLoadOuterContext.SyncContext;
                sync.Owner.HandlePhotoRequestResult(response, Port, DateLoadOuterContext.Loader, string.Empty, sync.GuidByPort, sync.PendingCounter, PortStates);
            }
        }

        /// <summary>The photo files fetched from the servers into the photo folder.</summary>
        private sealed class FileDownloadContext
        {
            internal PhotoLoaderUC Owner;
            internal CountdownEvent PendingCounter;
            internal List<PhotoInfoExt> PhotoList;
            internal int TotalCount;
            internal int CompletedCount;
            internal int PendingFileCount;

            internal bool WaitForProgress(string fileName, int transferred, int total, int fileIndex, object state)
            {
                if (total > 0 && TotalCount > 0)
                    Owner.UpdateRowOnUi((int)((CompletedCount + (double)transferred / total) / TotalCount * 100d));
                return Owner.isLoading;
            }

            internal void OnFileItemsLoaded(Task<IEnumerable<GetFileItem>> response)
            {
                try
                {
                    if (response.Status == TaskStatus.RanToCompletion && response.Result != null)
                    {
                        string folder = Owner.PhotoFolder;
                        foreach (GetFileItem file in response.Result)
                        {
                            PhotoInfoExt photo = PhotoList.FirstOrDefault(p => p.FileItem != null && p.FileItem.FileName == file.FileName);
                            if (file.Data != null && !string.IsNullOrEmpty(folder))
                            {
                                Directory.CreateDirectory(folder);
                                File.WriteAllBytes(Path.Combine(folder, Path.GetFileName(file.FileName)), file.Data);
                                if (photo != null)
                                    photo.Status = PhotoStatuses.Loaded;
                            }
                            Interlocked.Increment(ref CompletedCount);
                            if (photo != null)
                                Owner.RefreshPhotoRow(photo.RowHandle);
                        }
                    }
                    else if (response.Exception != null)
                    {
                        Owner.AppendLog(response.Exception.GetBaseException().Message);
                    }
                }
                finally
                {
                    if (Interlocked.Decrement(ref PendingFileCount) <= 0)
                    {
                        Owner.isLoading = false;
                        Owner.UpdateRowOnUi(100);
                    }
                    if (PendingCounter != null && PendingCounter.CurrentCount > 0)
                        PendingCounter.Signal();
                }
            }
        }

        /// <summary>Shows the load's progress (percent) in the toolbar.</summary>
        private sealed class EditValueContext
        {
            internal int RowHandle;
            internal PhotoLoaderUC Owner;

            internal void ApplyEditValue()
            {
                Owner.progressItem.EditValue = RowHandle;
            }
        }

        /// <summary>The selectors and predicates of the photo loader's queries.</summary>
        private sealed class DelegateCache
        {
            internal static readonly DelegateCache Instance = new DelegateCache();

            internal bool IsOnDeviceLoaded(PhotoInfoExt photo) => photo.Selected && photo.Status == PhotoStatuses.OnDevice && photo.Loader != null;
            internal bool IsSelectedOnDevice(PhotoInfoExt photo) => photo.Selected && photo.Status == PhotoStatuses.OnDevice;
            internal bool IsStatusOnDevice(PhotoInfoExt photo) => photo.Status == PhotoStatuses.OnDevice;
            internal bool IsSelected(PhotoInfoExt photo) => photo.Selected;
            internal bool IsSelectedFlag(PhotoInfoExt photo) => photo.Selected;
            internal bool IsSelectedServer(PhotoInfoExt photo) => photo.Selected;
            internal bool IsOnServer(PhotoInfoExt photo) => photo.Selected && photo.Status == PhotoStatuses.OnServer && photo.Loader != null;
            internal int GetSerialNo(PhotoInfoExt photo) => photo.SerialNo;
            internal int GetDeviceSerialNo(PhotoInfoExt photo) => photo.SerialNo;
            internal DateTime GetPhotoDate(PhotoInfoExt photo) => photo.DT;
            internal DateTime GetPhotoDateFlag(PhotoInfoExt photo) => photo.DT;
            internal IDataLoader GetPhotoLoader(PhotoInfoExt photo) => photo.Loader;
            internal IDataLoader GetPhotoLoaderOf(PhotoInfoExt photo) => photo.Loader;
            internal ResponseFileItem GetPhotoFileItem(PhotoInfoExt photo) => photo.FileItem;
            internal TKey GetGroupHostKey<TKey>(IGrouping<TKey, PhotoInfoExt> group) => group.Key;
            internal IDataLoader GetLoaderGroupKeyAlt(IGrouping<IDataLoader, PhotoInfoExt> group) => group.Key;
            internal List<PhotoInfoExt> ToLoaderPhotoList(IGrouping<IDataLoader, PhotoInfoExt> group) => group.ToList();
            internal List<PhotoInfoExt> ToLoaderPhotoListAlt(IGrouping<IDataLoader, PhotoInfoExt> group) => group.ToList();
            internal List<PhotoInfoExt> ToSerialPhotoList(IGrouping<int, PhotoInfoExt> group) => group.ToList();
        }
    }
}
