/*
 * Loads log files from a set of devices into a local file provider on a background task, with
 * support for pausing, resuming and cancelling. Derived classes supply, through Prepare, the files
 * wanted for each device. In delta mode, files the provider already has are dropped first. The
 * rest are fetched lazily and saved one at a time under a one-slot semaphore, so pausing blocks
 * before the next fetch. Continuations on the loading task set the final status, raise completion,
 * cancellation or failure messages with the saved-file count, and then always raise loading
 * completion.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using RennoNo.UI.Module.Loading.LoadingTask;
using ServerProtocol;
using ServerProtocol.Universal;
using TKCommon.Extensions;

namespace RennoNo.UI.Module.Loading.LoadingTask.AdditionalLoading {

    public abstract partial class LogLoadingTaskBase : FileLoadingTaskBase {

        protected const CommonFileType CommonFileType = ServerProtocol.Universal.CommonFileType.Log;
        protected internal const string Directory = @"log\";
        protected internal const string FileExtension = ".txt";
        protected readonly IFileManager FileManager;
        protected readonly ICommonFileProvider FileProvider;
        protected readonly List<int> Devices;
        protected readonly LoadingMode LoadingMode;

        /// <summary>
        /// One-slot gate shared by the loading loop and pause/resume: PauseRunningTask takes the
        /// slot, and the loop then blocks at its next Wait until ResumePausedTask gives it back.
        /// </summary>
        private readonly SemaphoreSlim _sem = new SemaphoreSlim(1, 1);
        private Task _task;
        /// <summary>
        /// Counts every file passed to Handle, including files with null content, and is reported
        /// in the completion, cancellation and failure messages.
        /// </summary>
        private int _count;
        private string _name;
        private bool _wasError;

        /// <summary>
        /// When set, this signals cancellation: ThrowCancelIfSet calls in the loading code stop
        /// work, and the continuation reports Canceled instead of Completed.
        /// </summary>
        protected ManualResetEventSlim ResetEvent = new ManualResetEventSlim(false);
        protected abstract Dictionary<int, List<CommonFile>> Prepare();

        public string TaskId => $"{Id}/{FileManager.DataLoader.Host}/{LogFileType.Log}";

        public override string Name {
            get {
                return _name;
            }
            set {
                _name = value;
            }
        }

        public override bool WasError => _wasError;

        #region Ctor

        protected LogLoadingTaskBase(IFileManager fileManager, ICommonFileProvider fileProvider, 
            IEnumerable<int> devices, LoadingMode loadingMode) {
            if (fileManager == null) throw new ArgumentNullException(nameof(fileManager));
            if (fileProvider == null) throw new ArgumentNullException(nameof(fileProvider));
            if (devices == null) throw new ArgumentNullException(nameof(devices));

            FileManager = fileManager;
            FileProvider = fileProvider;
            // Duplicates are removed before the emptiness check, so { 3, 3, 5 } becomes [3, 5],
            // while an empty sequence throws ArgumentException.
            Devices = new List<int>(devices.Distinct());
            LoadingMode = loadingMode;

            if (!Devices.Any()) {
                throw new ArgumentException($"{nameof(devices)} can't be empty.", nameof(devices));
            }
        }

        #endregion

        protected override void StartReadyToRunTask() {
            DebugLog.Write(GetType().Name + StringLookup.cud(22526));
            // The event is cleared here so that a cancellation left over from an earlier run does
            // not stop this run straight away.
            ResetEvent.Reset();

            var task = Task.Factory.StartNew(() => {
                DeviceDataLoaderModule.Logger.Trace($"Задача {TaskId} запускается.");
                OnLogMessageAppeared(new StartLoadingLogMessageEventArgs(FileManager.DataLoader.Host, LogFileType.Log));

                try {
                    ResetEvent.ThrowCancelIfSet();
                    DeviceDataLoaderModule.Logger.Trace($"Задача {TaskId} запущена.");
                    OnReceivingArrayChanged();
                    Handle(Load());
                }
                catch (OperationCanceledException) {
                    DeviceDataLoaderModule.Logger.Trace($"Задача {TaskId} была отменена.");
                }
                finally {
                    OnReceivingArrayChanged();
                    // If the loop stopped while holding the slot, or a pause is still holding it,
                    // the slot is released here so later waiters are not blocked for good.
                    if (_sem.CurrentCount == 0) {
                        _sem.Release();
                    }
                }
            });

            var firstContinueWithTask = task.ContinueWith(t => {
                // This runs only when the body did not fault, so the status depends only on
                // whether cancellation was requested.
                Status = ResetEvent.IsSet ? FileLoadingTaskStatus.Canceled : FileLoadingTaskStatus.Completed;
                switch (Status) {
                    case FileLoadingTaskStatus.Completed:
                        OnLogMessageAppeared(new TaskCompletedLogMessageEventArgs(FileManager.DataLoader.Host, LogFileType.Log, _count));
                        break;
                    case FileLoadingTaskStatus.Canceled:
                        OnLogMessageAppeared(new TaskCancelledLogMessageEventArgs(FileManager.DataLoader.Host, LogFileType.Log, _count));
                        break;
                }
            },
                TaskContinuationOptions.NotOnFaulted
            ).ContinueWith(t => { });

            var secondContinueWithTask = task.ContinueWith(t => {
                Exception text = t.Exception?.InnerException;
                var message = new TaskFailedLogMessageEventArgs(FileManager.DataLoader.Host, LogFileType.Log, text?.Message, text, _count);
                // The same failure message goes to both the auto-graph log handler and the general
                // log handler.
                OnAutoGraphLogMessageAppeared(message);
                _wasError = true;
                Status = FileLoadingTaskStatus.Failed;
                OnLogMessageAppeared(message);
            },
                TaskContinuationOptions.OnlyOnFaulted
            ).ContinueWith(t => { });

            // Runs after the body whatever its outcome, waits for both status continuations, and
            // then raises loading completion.
            _task = task.ContinueWith(t => {
                try {
                    Task.WaitAll(firstContinueWithTask, secondContinueWithTask);
                }
                catch (AggregateException) {
                }
                finally {
                    OnLoadingCompleted();
                }
            });
        }

        protected override void ResumePausedTask() {
            DebugLog.Write(true, $"Задача {GetType().Name} возобновляется.");
            _sem.Release();
        }

        protected override void CancelReadyTask() {
            OnLoadingCompleted();
        }

        protected override void PauseRunningTask() {
            DebugLog.Write(true, $"Задача {GetType().Name} приостанавливается.");
            _sem.Wait();
        }

        #region Handling data

        private class DeviceFile {
            private readonly int _device;
            private readonly ICommonFile _file;
            public int Device => _device;
            public ICommonFile File => _file;

            public DeviceFile(int device, ICommonFile file) {
                _device = device;
                _file = file;
            }
        }

        private IEnumerable<DeviceFile> Load() {
            var prepared = Prepare();

            if (LoadingMode == LoadingMode.Delta) {
                // The keys are copied first because the loop replaces dictionary values while
                // iterating.
                foreach (var device in prepared.Keys.ToArray()) {
                    // In delta mode, only files the provider does not already have for that device
                    // are kept.
                    prepared[device] = prepared[device].Where(x => !FileProvider.Exists(device, x)).ToList();
                }
            }

            foreach (var cfiles in prepared) {
                // Devices with nothing to load are skipped before the cancellation check, so they
                // never trigger a fetch.
                if (!cfiles.Value.Any()) continue;

                ResetEvent.ThrowCancelIfSet();

                // Names are requested in TakeBy(10) groups, and files are yielded lazily, so each
                // request runs only when Handle pulls the next item.
                foreach (var names in cfiles.Value.Select(x => x.Name).TakeBy(10)) {
                    var files = FileManager.GetDeviceFiles(cfiles.Key, CommonFileType, names);
                    foreach (var file in files) {
                        yield return new DeviceFile(cfiles.Key, file);
                    }
                }
            }
        }

        private void Handle(IEnumerable<DeviceFile> e) {
            // The slot is held while the enumerator fetches each file, and released only while the
            // loaded file is being reported.
            _sem.Wait();
            ResetEvent.ThrowCancelIfSet();

            foreach (var file in e) {
                DebugLog.Write(GetType().Name + StringLookup.cud(22282));
                Handle(file.Device, file.File);
                _count++;
                _sem.Release();

                // Only files with content are announced as loaded, but every file has already been
                // saved and counted.
                if (file.File.Content != null) {
                    OnFileLoaded(new FileLoadedEventArgs(FileManager.DataLoader.Host, new FileLoadedInfo(file.File, LogFileType.Log)));
                    OnLogMessageAppeared(new FileLoadedLogMessageEventArgs(FileManager.DataLoader.Host, LogFileType.Log, file.File));
                }

                ResetEvent.ThrowCancelIfSet();
                // The slot is taken again before the next MoveNext, so a pause that grabbed it
                // blocks the next fetch.
                _sem.Wait();
            }
        }

        #endregion

        #region Common logic

        protected void UpdateRequests(ICommonFile loadedFile) {
        }

        protected virtual void Handle(int device, ICommonFile commonFile) {
            // The default handling saves the file under its device; overrides change what happens
            // to each fetched file.
            FileProvider.Save(device, commonFile);
        }

        #endregion

        protected override IFileLoadingTaskSnapshot GetTaskSnapshot() {
            return null;
        }

        public override int[] GetReceivingArray() {
            try {
                // Returns a copy of the distinct device list, or an empty array if the copy
                // throws.
                return Devices.ToArray();
            }
            catch (Exception) {
                return new int[0];
            }
        }
    }

}
