/*
 * Runs one file-download job against a server: a worker enumerates files from a source supplied by
 * a subclass, passes each file to the loaded-file handler and raises loaded, log and progress
 * events. Retries wrap the enumeration: PrepareRequests runs once, then LoadFilesNoAttemptsControl
 * is restarted up to RequestAttempts times after failures, and UpdateRequests is called for each
 * file already consumed. Pause and cancel share state with the worker: pauseLocker is held while a
 * file is handled, so a pause takes effect between files, and ResetEvent is both the cancel signal
 * and the wait handle for delays between attempts.
 */
using RennoNo.UI.Module.Form.Settings;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Requests;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace RennoNo.UI.Module.Loading.LoadingTask
{
    public abstract partial class FileLoadingTask : FileLoadingTaskBase
    {
        protected const bool WriteDebug = false;
        /// <summary>
        /// Delay in milliseconds between failed attempts; the wait ends early once ResetEvent is
        /// set.
        /// </summary>
        private const int attemptsInterval = 3000;

        protected IDataLoader DataLoader;
        protected RequestFileType FileType;
        private LogFileType _logFileType;
        /// <summary>
        /// Computed once from FileType on first read and cached, with Empty meaning not yet
        /// computed; for example, BinFiles maps to Bin.
        /// </summary>
        protected LogFileType LogFileType => _logFileType == LogFileType.Empty
            ? _logFileType = GetLogFileType(FileType)
            : _logFileType;

        private int savedFilesCount;
        private Task executorTask;
        private readonly SemaphoreSlim pauseLocker = new SemaphoreSlim(1, 1);
        protected ManualResetEventSlim ResetEvent = new ManualResetEventSlim(false);
        /// <summary>
        /// Locker objects from DirectoryLocker, keyed by int; UnlockDeviceDirectories releases and
        /// clears them, and GetReceivingArray reports their keys.
        /// </summary>
        protected readonly Dictionary<int, object> Lockers = new Dictionary<int, object>();
        /// <summary>
        /// Passwords keyed by device serial number, used when a file is requested again after a
        /// size mismatch; a missing entry gives a null password.
        /// </summary>
        protected readonly Dictionary<int, string> DevicePasswordDict = new Dictionary<int, string>();
        protected readonly IFileProvider FileProvider;
        protected readonly ILoadedFileHandler LoadedFileHandler;
        protected readonly IDirectoryLocker DirectoryLocker;

        /// <summary>
        /// Null arguments are rejected here, at construction, instead of surfacing later during
        /// loading.
        /// </summary>
        protected FileLoadingTask(IFileProvider fileProvider, ILoadedFileHandler loadedFileHandler, IDirectoryLocker directoryLocker)
        {
            // wrong args should cause an exception not only on the first atempt to load files
            if (fileProvider == null)
                throw new ArgumentNullException("fileProvider");
            if (loadedFileHandler == null)
                throw new ArgumentNullException("loadedFileHandler");
            if (directoryLocker == null)
                throw new ArgumentNullException("directoryLocker");
            FileProvider = fileProvider;
            LoadedFileHandler = loadedFileHandler;
            DirectoryLocker = directoryLocker;
        }

        /// <summary>
        /// Combines Id, host and file type into a single label for the task.
        /// </summary>
        public string TaskId => $"{Id} {DataLoader.Host} {FileType}";

        public override bool WasError => Status == FileLoadingTaskStatus.Failed;

        protected override void ResumePausedTask()
        {
            DebugLog.WriteDebugOrFail(false, GetType().Name + " Resuming Task");
            // Releases the slot taken by PauseRunningTask, so a worker blocked in pauseLocker.Wait
            // inside Handle can continue.
            pauseLocker.Release();
        }

        protected override void CancelRunningOrPausedTask()
        {
            DebugLog.WriteDebugOrFail(false, GetType().Name + " CancelRunningOrPausedTask");
            // Setting ResetEvent cuts short any wait between attempts and makes the next
            // cancellation check raise.
            ResetEvent.Set();
            if (Status == FileLoadingTaskStatus.Paused)
                StartOrResume(true);
            try
            {
                // Blocks until the worker ends; faults it raises, including cancellation, arrive
                // wrapped in AggregateException and are swallowed.
                executorTask.Wait();
            }
            catch (AggregateException e)
            {
                foreach (var ignore in e.InnerExceptions)
                {
                }
            }
        }

        protected override void CancelReadyTask()
        {
            // Ready task has not been started yet, so just raise event
            OnLoadingCompleted();
        }

        protected override void PauseRunningTask()
        {
            DebugLog.WriteDebugOrFail(false, GetType().Name + " PauseRunningTask");
            // Takes the single semaphore slot. The worker holds that slot while handling a file,
            // so this call waits for the current file to finish, and the worker then blocks at its
            // next pauseLocker.Wait.
            pauseLocker.Wait();
        }

        protected void ThrowIfCancellationRequested()
        {
            ResetEvent.ThrowCancelIfSet();
        }

        private IEnumerable<BinaryFile> LoadFilesWithAttemptsControl()
        {
            PrepareRequests();
            return LoadFilesNoRetriesButResultOnClient();
        }

        private IEnumerable<BinaryFile> LoadFilesNoRetriesButResultOnClient()
        {
            // With RequestAttempts = 3, tr is 2, 1 and 0 in the three passes. The first two
            // failures are logged and retried, and the third is rethrown. A value of 0 or less
            // yields nothing.
            var tr = RequestAttempts;
            while (tr-- > 0)
            {
                var hasNext = true;
                IEnumerator<BinaryFile> en = LoadFilesNoAttemptsControl().GetEnumerator();
                try
                {
                    while (hasNext)
                    {
                        try
                        {
                            hasNext = en.MoveNext();
                        }
                        catch (OperationCanceledException)
                        {
                            // Cancellation ends loading at once and is never treated as a failed
                            // attempt.
                            throw;
                        }
                        catch (Exception ex)
                        {
                            if (tr <= 0)
                                throw;

                            OnLogMessageAppeared(new AttemptFailedLogMessageEventArgs(DataLoader.Host, LogFileType, ex));
                            ResetEvent.Wait(attemptsInterval);
                            // Abandons this enumerator. hasNext stays true, so the outer loop
                            // starts a fresh enumeration after the delay.
                            break;
                        }

                        if (!hasNext)
                            break;

                        var file = en.Current;
                        yield return file;
                        // Runs only after the consumer has taken the file and asked for the next
                        // one, so a later retry starts from requests that already reflect this
                        // file.
                        UpdateRequests(file);
                    }
                }
                finally
                {
                    en.Dispose();
                }

                ResetEvent.ThrowCancelIfSet();
                // A normal end of enumeration stops the retries; only a failed pass leaves hasNext
                // true.
                if (!hasNext)
                    break;
            }
        }

        protected abstract IEnumerable<BinaryFile> LoadFilesNoAttemptsControl();
        protected abstract void UpdateRequests(BinaryFile loadedFile);

        private void Handle(IEnumerable<BinaryFile> files)
        {
            string password = null;
            FileRequest request = null;
            DeviceFilesRequest deviceRequest = null;

            // The slot is held while each file is handled and released only between files; that
            // gap is where a pending pause or cancel takes effect.
            pauseLocker.Wait();
            ThrowIfCancellationRequested();
            BinaryFile fileOnServer = null;
            foreach (var file in files)
            {
                DebugLog.WriteDebugOrFail(false, GetType().Name + " file received on thread");
                fileOnServer = file;

                // A file without data is only logged to both logs. It is not saved, not counted
                // and raises no FileLoaded event.
                if (file.BinaryData == null)
                {
                    var emptyFileArgs = new EmptyFileLoadedLogMessageEventArgs(DataLoader.Host, LogFileType, fileOnServer);
                    OnAutoGraphLogMessageAppeared(emptyFileArgs);
                    OnLogMessageAppeared(emptyFileArgs);
                }
                else
                    try
                    {
                        Handle(fileOnServer);
                        savedFilesCount++;
                    }
                    catch (CheckSizeException e)
                    {
                        OnAutoGraphLogMessageAppeared(new CheckFileSizeWarningLogMessageEventArgs(DataLoader.Host,
                            LogFileType, e.Filename,
                            e.ExpectedSize, e.RealSize));
                        // On a size mismatch, the whole file is requested again from offset 0 with
                        // its server size, using the device's stored password. Only the first file
                        // of the first returned group is used.
                        DevicePasswordDict.TryGetValue(file.DeviceSerialNumber, out password);
                        request = new FileRequest(file.Date, 0, file.SizeOnServer,
                            file.Type == ServerProtocol.Structure.FileType.StatusFile);
                        deviceRequest = new DeviceFilesRequest(file.DeviceSerialNumber, password, new[] { request });
                        fileOnServer = DataLoader.GetFiles(RequestType.BinFiles, FileType,
                            new[] { deviceRequest }, ResetEvent).ToList().FirstOrDefault()?.FirstOrDefault();
                        // If the second request returns nothing, fileOnServer becomes null, and no
                        // loaded event is raised for this file.
                        if (fileOnServer != null)
                        {
                            Handle(fileOnServer);
                            savedFilesCount++;
                        }
                    }

                pauseLocker.Release();
                if (fileOnServer?.BinaryData != null)
                {
                    OnFileLoaded(new FileLoadedEventArgs(DataLoader.Host,
                        new FileLoadedInfo(fileOnServer, LogFileType)));
                    OnLogMessageAppeared(new FileLoadedLogMessageEventArgs(DataLoader.Host, LogFileType, fileOnServer));
                }
                // Cancellation is checked while the slot is free, before the slot is taken again
                // for the next file.
                ThrowIfCancellationRequested();
                pauseLocker.Wait();
            }
        }

        protected virtual void Handle(BinaryFile binaryFile)
        {
            LoadedFileHandler.Handle(binaryFile, true);
        }

        protected abstract void PrepareRequests();

        protected abstract void LockDeviceDirectories();

        protected virtual void UnlockDeviceDirectories()
        {
            DebugLog.WriteDebugOrFail(false, GetType().Name + " UnlockDeviceDirectories in FileLoadingTask");
            foreach (KeyValuePair<int, object> kvp in Lockers)
                DirectoryLocker.UnlockDeviceDirectory(kvp.Value);
            Lockers.Clear();
        }

        public override int[] GetReceivingArray()
        {
            try
            {
                // If copying fails, for instance when Lockers changes during the copy, the catch
                // below returns an empty array instead.
                return Lockers.Keys.ToArray();
            }
            catch (Exception)
            {
                return new int[0];
            }
        }

        private FileLoadingProgressEventArgs lastFileLoadingProgess;
        protected override void OnFileLoadingProgress(FileLoadingProgressEventArgs e)
        {
            // Keeps the most recent progress before forwarding it to the base class.
            lastFileLoadingProgess = e;
            base.OnFileLoadingProgress(e);
        }

        private void OnBillingStateReceivedHandler(object sender,
                                                   BillingStateEventArgs e)
        {
            OnBillingStateReceived(e);
        }

        private void OnFileProgressReceivedHandler(object sender,
                                                   FileLoadingProgressEventArgs e)
        {
            OnFileLoadingProgress(e);
        }

        protected override void Dispose(Boolean disposing)
        {
            // The Disposed flag makes repeated calls no-ops; managed handles are released only
            // when disposing is true.
            if (Disposed)
                return;

            if (disposing)
            {
                ResetEvent?.Dispose();
                pauseLocker?.Dispose();
            }
            base.Dispose(disposing);
            Disposed = true;
        }

        private static LogFileType GetLogFileType(RequestFileType type)
        {
            switch (type)
            {
                case RequestFileType.BinFiles:
                    return LogFileType.Bin;
                case RequestFileType.RouteFiles:
                    return LogFileType.Route;
                case RequestFileType.LastFiles:
                    return LogFileType.Last;
                default:
                    // Any file type other than the three listed has no log type, so the first read
                    // of LogFileType throws for it.
                    throw new ArgumentOutOfRangeException(nameof(type), type, null);
            }
        }
    }
}
