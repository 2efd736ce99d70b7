/*
 * Imports tacho files for a set of devices on a background task, with pause, resume and cancel
 * support. The subclass's Prepare supplies the wanted files per device. In Delta mode, files the
 * provider already holds are dropped, and the rest are requested device by device from the file
 * manager. Each received file is passed to Handle, counted and reported through events. A one-slot
 * semaphore gates the worker between files so another thread can pause it, and the ResetEvent
 * carries cancellation. Continuations on the worker set the final status, log the outcome and
 * raise OnLoadingCompleted once both paths have finished.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NLog;
using ServerProtocol;
using ServerProtocol.Universal;

namespace RennoNo.UI.Module.Loading.LoadingTask.AdditionalLoading
{
    /// <summary>
    /// Base class for all protocol 'Tacho' importing tasks
    /// </summary>
    public abstract class TachoLoadingTaskBase : FileLoadingTaskBase
    {
        /// <summary>
        /// Joins Id, the data loader's host and the Tacho file type with '/', and is used in trace
        /// messages.
        /// </summary>
        public string TaskId => Id + "/" + FileManager.DataLoader.Host + "/" + LogFileType.Tacho;

        public override string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public override bool WasError => _wasError;

        /// <summary>
        /// Starts with one free slot. The worker holds it while it fetches and handles a file, and
        /// frees it between files. PauseRunningTask takes it from outside so the worker blocks on
        /// its next Wait, and ResumePausedTask gives it back.
        /// </summary>
        private readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1, 1);
        /// <summary>
        /// Set means cancellation has been requested. Worker code checks it with ThrowCancelIfSet,
        /// and the completion continuation reads it to choose between Canceled and Completed.
        /// </summary>
        protected ManualResetEventSlim ResetEvent = new ManualResetEventSlim(false);

        private Task _loadingTask;

        private string _name;

        private bool _wasError;

        #region //--------------- protected ---------------//

        private int _receivedFilesCount;

        private const LogFileType TachoLogFileType = LogFileType.Tacho;
        protected const ServerProtocol.Universal.CommonFileType CommonFileType = ServerProtocol.Universal.CommonFileType.Tacho;
        protected internal const string Directory = "tacho";
        protected internal const string FileExtension = ".ddd";

        protected readonly IFileManager FileManager;
        protected readonly ICommonFileProvider FileProvider;
        protected readonly List<int> Devices;

        protected readonly LoadingMode LoadingMode;

        /// <summary>
        /// All three arguments are null-checked in order. Devices are de-duplicated, so [3, 3, 4]
        /// is stored as [3, 4]. An empty sequence throws ArgumentException only after the fields
        /// have been assigned.
        /// </summary>
        protected TachoLoadingTaskBase(IFileManager fileManager, ICommonFileProvider fileProvider, IEnumerable<int> devices, LoadingMode loadingMode)
        {
            if (fileManager == null)
            {
                throw new ArgumentNullException(nameof(fileManager));
            }

            if (fileProvider == null)
            {
                throw new ArgumentNullException(nameof(fileProvider));
            }

            if (devices == null)
            {
                throw new ArgumentNullException(nameof(devices));
            }

            FileManager = fileManager;
            FileProvider = fileProvider;
            Devices = new List<int>(devices.Distinct());
            LoadingMode = loadingMode;

            if (!Devices.Any())
            {
                throw new ArgumentException($"{nameof(Devices)} should have at least one element", nameof(devices));
            }
        }

        /// <summary>
        /// Returns the candidate files keyed by device id. Lists may be empty, in which case no
        /// request is made for that device.
        /// </summary>
        protected abstract Dictionary<int, List<CommonFile>> Prepare();

        #endregion

        #region //--------------- FileLoadingTaskBase ---------------//

        protected override void StartReadyToRunTask()
        {
            // Clears any cancellation left over from an earlier run before the new worker starts.
            ResetEvent.Reset();

            DebugLog.Write($"{GetType().Name} started");

            var loadingTask = Task.Factory.StartNew(() =>
            {
                DeviceDataLoaderModule.Logger.Trace(StringLookup.cud(22032) + TaskId + StringLookup.cud(22113));
                OnLogMessageAppeared(new StartLoadingLogMessageEventArgs(FileManager.DataLoader.Host, TachoLogFileType));

                // OperationCanceledException is caught here, so a cancelled run ends as a normal,
                // non-faulted task and the continuations tell it apart only through
                // ResetEvent.IsSet.
                try
                {
                    ResetEvent.ThrowCancelIfSet();

                    OnReceivingArrayChanged();

                    ProcessDownloadingTasks(GetUploadingFiles());

                    DeviceDataLoaderModule.Logger.Trace(StringLookup.cud(22127) + TaskId + StringLookup.cud(22113));
                }
                catch (OperationCanceledException)
                {
                    DeviceDataLoaderModule.Logger.Trace(StringLookup.cud(22140) + TaskId + StringLookup.cud(22113));
                }
                finally
                {
                    OnReceivingArrayChanged();

                    // Returns the slot if the worker ended while holding it, for example after a
                    // cancel or an exception inside the loop, so the semaphore is left with one
                    // free slot.
                    if (_semaphoreSlim.CurrentCount == 0)
                    {
                        _semaphoreSlim.Release();
                    }
                }
            });

            // Runs only when the worker did not fault. The empty continuation after it always
            // finishes, even when this step is skipped, so the WaitAll below does not fail on a
            // skipped branch.
            var completionTask = loadingTask
                .ContinueWith(task =>
                {
                    Status = ResetEvent.IsSet ?
                        FileLoadingTaskStatus.Canceled :
                        FileLoadingTaskStatus.Completed;

                    switch (Status)
                    {
                        case FileLoadingTaskStatus.Completed:
                            OnLogMessageAppeared(new TaskCompletedLogMessageEventArgs(FileManager.DataLoader.Host, TachoLogFileType, _receivedFilesCount));

                            return;
                        case FileLoadingTaskStatus.Canceled:
                            OnLogMessageAppeared(new TaskCancelledLogMessageEventArgs(FileManager.DataLoader.Host, TachoLogFileType, _receivedFilesCount));

                            return;
                    }
                },
                    TaskContinuationOptions.NotOnFaulted)
                .ContinueWith(task => { });

            // Runs only when the worker faulted. It marks the task as failed and reports the first
            // inner exception through both log events, together with the count of files handled so
            // far.
            var faultTask = loadingTask
                .ContinueWith(task =>
                {
                    _wasError = true;
                    Status = FileLoadingTaskStatus.Failed;

                    var inner = task.Exception?.InnerException;
                    var @event = new TaskFailedLogMessageEventArgs(FileManager.DataLoader.Host, TachoLogFileType, inner?.Message, inner, _receivedFilesCount);
                    OnAutoGraphLogMessageAppeared(@event);

                    Status = FileLoadingTaskStatus.Failed;

                    OnLogMessageAppeared(@event);
                },
                    TaskContinuationOptions.OnlyOnFaulted)
                .ContinueWith(task => { });

            // Waits for both outcome branches, so OnLoadingCompleted is raised once, after the
            // status and log messages are in place. CancelRunningOrPausedTask waits on this task.
            _loadingTask = loadingTask.ContinueWith(task =>
            {
                try
                {
                    Task.WaitAll(completionTask, faultTask);
                }
                catch (AggregateException)
                {
                    //no need to write to log
                }
                finally
                {
                    OnLoadingCompleted();
                }
            });
        }

        protected override void ResumePausedTask()
        {
            DebugLog.Write(true, $"{GetType().Name}.ResumePausedTask");

            // Frees the slot taken by PauseRunningTask, so the worker's pending Wait can return.
            _semaphoreSlim.Release();
        }

        protected override void CancelRunningOrPausedTask()
        {
            DebugLog.Write(true, $"{GetType().Name}.CancelRunningOrPausedTask");

            // Sets the cancel flag first. A paused worker is blocked on the semaphore and only
            // reaches a cancellation check after being let go, which is why StartOrResume is
            // called for the Paused state.
            ResetEvent.Set();

            if (Status == FileLoadingTaskStatus.Paused)
            {
                StartOrResume(true);
            }

            try
            {
                // Blocks the caller until the worker and its continuations have finished.
                _loadingTask.Wait();
            }
            catch (AggregateException err)
            {
                foreach (var ignored in err.InnerExceptions)
                {
                    //no need to write to log
                }
            }
        }

        protected override void CancelReadyTask()
        {
            OnLoadingCompleted();
        }

        protected override void PauseRunningTask()
        {
            DebugLog.Write(true, $"{GetType().Name}.PauseRunningTask");

            // Blocks until the worker frees the slot after its current file, then keeps it. The
            // worker then stops at its next Wait.
            _semaphoreSlim.Wait();
        }

        /// <summary>
        /// Lazy iterator, so files are fetched while ProcessDownloadingTasks enumerates, inside the
        /// semaphore-held section. Example in Delta mode: {5: [a, b], 7: []} where a already exists
        /// becomes one request for device 5 with [b], and device 7 is skipped.
        /// </summary>
        private IEnumerable<ICommonFile> GetUploadingFiles()
        {
            var fileDictionary = Prepare();

            if (LoadingMode == LoadingMode.Delta)
            {
                // The keys are copied to an array first so that the dictionary can be written
                // inside the loop.
                var deviceIds = fileDictionary.Keys.ToArray();

                for (var idx = 0; idx < deviceIds.Length; idx++)
                {
                    var deviceId = deviceIds[idx];

                    fileDictionary[deviceId] = fileDictionary[deviceId]
                        .Where(file => !FileProvider.Exists(file))
                        .ToList();
                }
            }

            foreach (var pair in fileDictionary)
            {
                var dispencerFiles = pair.Value;

                if (!dispencerFiles.Any())
                {
                    continue;
                }

                // Checked once per device, before each request to the file manager.
                ResetEvent.ThrowCancelIfSet();

                var files = FileManager.GetDeviceFiles(pair.Key, CommonFileType, dispencerFiles.Select(file => file.Name));

                foreach (var commonFile in files)
                {
                    yield return commonFile;
                }
            }
        }

        protected void UpdateRequests(ICommonFile loadedFile)
        {
            //nop
        }

        /// <summary>
        /// By default, saves the file through the provider. If this throws, the worker faults
        /// before the file is counted.
        /// </summary>
        protected virtual void Handle(ICommonFile commonFile)
        {
            FileProvider.Save(commonFile);
        }

        /// <summary>
        /// Process Downloading tasks
        /// </summary>
        private void ProcessDownloadingTasks(IEnumerable<ICommonFile> commonFiles)
        {
            // The slot is held while the next file is pulled from the lazy sequence and handled.
            // It is freed only for the short gap in which events fire and a pause can get in.
            _semaphoreSlim.Wait();

            ResetEvent.ThrowCancelIfSet();

            foreach (var commonFile in commonFiles)
            {
                DebugLog.Write(GetType().Name + StringLookup.cud(22075));

                Handle(commonFile);

                _receivedFilesCount++;

                _semaphoreSlim.Release();

                // Files with null Content are still saved and counted, but no file-loaded events
                // are raised for them.
                if (commonFile.Content != null)
                {
                    OnFileLoaded(new FileLoadedEventArgs(FileManager.DataLoader.Host, new FileLoadedInfo(commonFile, LogFileType.Tacho)));
                    OnLogMessageAppeared(new FileLoadedLogMessageEventArgs(FileManager.DataLoader.Host, LogFileType.Tacho, commonFile));
                }

                ResetEvent.ThrowCancelIfSet();

                _semaphoreSlim.Wait();
            }
        }

        /// <summary>
        /// This task provides no snapshot, so callers receive null.
        /// </summary>
        protected override IFileLoadingTaskSnapshot GetTaskSnapshot()
        {
            return null;
        }

        public override int[] GetReceivingArray()
        {
            try
            {
                // Returns a copy of the de-duplicated device ids. An empty array is returned if
                // copying throws.
                return Devices.ToArray();
            }
            catch (Exception)
            {
                return new int[0];
            }
        }

        #endregion
    }
}
