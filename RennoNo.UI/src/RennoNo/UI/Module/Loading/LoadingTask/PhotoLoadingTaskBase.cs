namespace RennoNo.UI.Module.Loading.LoadingTask
{
    using JetBrains.Annotations;
    using ServerProtocol;
    using ServerProtocol.Universal;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;

    /// <summary>
    /// Photo Loading Task
    /// </summary>
    public abstract partial class PhotoLoadingTaskBase : FileLoadingTaskBase
    {
        private const bool _writeDebugLog = true;

        private const LogFileType LogFileType = LogFileType.Photo;

        /// <summary> Таймаут отправки запроса</summary>
        private const int RequestInterval = 3000;

        /// <summary>
        /// The semaphore slim
        /// </summary>
        private readonly SemaphoreSlim _semaphoreSlim = new SemaphoreSlim(1, 1);

        /// <summary>
        /// The reset event
        /// </summary>
        protected ManualResetEventSlim ResetEvent = new ManualResetEventSlim(false);

        private Task _targetTask;

        private int _successDownloadCount;

        private string _taskName;

        /// <summary>The mode</summary>
        protected readonly LoadingMode LoadingMode;

        /// <summary>
        ///     Data Loader
        /// </summary>
        protected IPhotoLoader PhotoLoader;

        /// <summary>
        ///     File Provider
        /// </summary>
        protected readonly IPhotoProvider PhotoProvider;

        /// <summary>
        ///     File Directory
        /// </summary>
        protected readonly IPhotoDirectoryLocker DirectoryLocker;

        /// <summary>
        ///     Device List
        /// </summary>
        protected readonly List<int> Devices;

        /// <summary> Блокировщики доступа к директории</summary>
        protected readonly Dictionary<int, object> Lockers = new Dictionary<int, object>();

        /// <summary> Были ошибки</summary>
        private bool _wasError;

        /// <summary>
        ///     Конструктор
        /// </summary>
        /// <param name="photoLoader"> The Data Loader</param>
        /// <param name="photoProvider"> The photo Provider Share File</param>
        /// <param name="directoryLocker"> The directory Locker</param>
        /// <param name="devices"> Список устройств</param>
        /// <param name="loadingMode">The mode</param>
        protected PhotoLoadingTaskBase(
            [NotNull] IPhotoLoader photoLoader, 
            [NotNull] IPhotoProvider photoProvider,
            [NotNull] IPhotoDirectoryLocker directoryLocker,
            [NotNull] IEnumerable<int> devices,
            LoadingMode loadingMode)
        {
            if (photoLoader == null)
            {
                throw new ArgumentNullException(nameof(photoLoader));
            }

            this.PhotoLoader = photoLoader;
            if (photoProvider == null)
            {
                throw new ArgumentNullException(nameof(photoProvider));
            }

            this.PhotoProvider = photoProvider;
            if (directoryLocker == null)
            {
                throw new ArgumentNullException(nameof(directoryLocker));
            }

            this.DirectoryLocker = directoryLocker;
            // Duplicates are removed before the empty check, so a list such as {5, 5} becomes {5}.
            // Only a list with no entries at all is rejected.
            this.Devices = new List<int>(devices.Distinct());
            if (!this.Devices.Any())
            {
                throw new ArgumentException(@"Device list is empty", nameof(devices));
            }

            this.LoadingMode = loadingMode;
        }

        /// <summary>
        /// Gets the identifier of the task.
        /// </summary>
        /// <value>The identifier of the task.</value>
        public string TaskId
        {
            get
            {
                // The identifier combines the task Id with the server host, for example "7_host_",
                // and is used only in trace messages.
                return this.Id + @"_" + this.PhotoLoader.DataLoader.Host + @"_";
            }
        }

        /// <summary>
        /// Gets or sets the name of task
        /// </summary>
        /// <value>
        /// The name
        /// </value>
        public override string Name
        {
            get
            {
                return this._taskName;
            }

            set
            {
                this._taskName = value;
            }
        }

        /// <summary>
        /// Gets the was error
        /// </summary>
        /// <value>
        /// The was error.
        /// </value>
        public override bool WasError
        {
            get
            {
                return this._wasError;
            }
        }

        /// <summary>
        /// Подготавливает линку файлов для зарузки
        /// </summary>
        /// <returns>Линка</returns>
        protected abstract IEnumerable<PhotoInfo> PreparePhotoInfos();

        /// <summary>
        /// Старт задачи загрузки ундаленных файлов
        /// </summary>
        /// <exception cref="OperationCanceledException">
        /// Время ожидания операции истекло.
        /// </exception>
        protected override void StartReadyToRunTask()
        {
            Task target = null;
            target = Task.Factory.StartNew(() => this.MainAction());

            DebugLog.Write(GetType().Name + @" is starting");

            // The cancel event is reset after the task is scheduled, so a MainAction that starts
            // very quickly may check it before the reset.
            this.ResetEvent.Reset();

            // The two continuations are mutually exclusive: a non-faulted run reports Completed or
            // Canceled, a faulted one reports Failed. Each is wrapped in an empty continuation so
            // that the skipped branch, which ends as cancelled, does not surface as an error.
            Task loadTask = target.ContinueWith(this.FinalContinuation, TaskContinuationOptions.NotOnFaulted).ContinueWith(t => { });

            Task statusTask = target.ContinueWith(this.FaultContinuation, TaskContinuationOptions.OnlyOnFaulted).ContinueWith(t => { });

            // This waits on both branches and raises completion exactly once, whichever branch
            // ran.
            this._targetTask = target.ContinueWith(t => this.HandleExceptions(loadTask, statusTask));
        }

        /// <summary>
        /// Возобновление выполнения задачи
        /// </summary>
        protected override void ResumePausedTask()
        {
            DebugLog.Write(true, this.GetType().Name + @" is resuming");
            this._semaphoreSlim.Release();
        }

        /// <summary>
        /// Отмена задачи, готовой к запуску
        /// </summary>
        protected override void CancelReadyTask()
        {
            this.OnLoadingCompleted();
        }

        /// <summary>
        /// Приостановка выполнения задачи
        /// </summary>
        protected override void PauseRunningTask()
        {
            DebugLog.Write(true, this.GetType().Name + @" is pausing");
            this._semaphoreSlim.Wait();
        }

        /// <summary>
        /// Throws if cancellation requested.
        /// </summary>
        /// <exception cref="OperationCanceledException">
        /// Время ожидания операции истекло.
        /// </exception>
        protected void ThrowIfCancellationRequested()
        {
            this.ResetEvent.ThrowCancelIfSet();
        }

        /// <summary>
        /// Lock a directory device
        /// </summary>
        /// <param name="serialNumber">The serial number device</param>
        /// <returns>The locker object</returns>
        protected virtual object LockDeviceDirectory(int serialNumber)
        {
            return this.DirectoryLocker.LockDeviceDirectory(serialNumber);
        }

        /// <summary>
        /// Unlock directories
        /// </summary>
        protected void UnlockDeviceDirectories()
        {
            DebugLog.Write(GetType().Name + @" is unlocking directories");

            foreach (var locker in this.Lockers)
            {
                this.DirectoryLocker.UnlockDeviceDirectory(locker.Value);
            }

            // Clearing after unlocking keeps GetReceivingArray from reporting devices whose
            // folders are already released.
            this.Lockers.Clear();
        }

        /// <summary>
        /// Updates the requests.
        /// </summary>
        /// <param name="loadedFile">The loaded file.</param>
        protected void UpdateRequests(PhotoInfo loadedFile)
        {
        }

        /// <summary>
        /// Downloads the photo infos.
        /// </summary>
        /// <param name="photoInfos">The photo infos.</param>
        /// <exception cref="OperationCanceledException">
        /// Время ожидания операции истекло.
        /// </exception>
        /// <exception cref="ObjectDisposedException">Текущий экземпляр был удален.</exception>
        private void DownloadPhotoInfos(IEnumerable<PhotoInfo> photoInfos)
        {
            // The pause gate is a one-slot semaphore: holding it is what lets the loop run.
            // PauseRunningTask takes the slot, so the download blocks here or at the end of each
            // iteration until ResumePausedTask gives it back.
            this._semaphoreSlim.Wait();
            this.ThrowIfCancellationRequested();

            foreach (var photoInfo in photoInfos)
            {
                DebugLog.Write(this.GetType().Name + @" is processing already loaded photo file");
                this.Handle(photoInfo);
                // This counts every handled photo, including those whose Data is null, while the
                // file-loaded events below fire only when Data is present.
                ++this._successDownloadCount;
                // The slot is released while events are raised and cancellation is checked, so a
                // pause requested during a file's save takes effect before the next file is
                // fetched.
                this._semaphoreSlim.Release();

                if (photoInfo.Data != null)
                {
                    this.OnFileLoaded(new FileLoadedEventArgs(this.PhotoLoader.DataLoader.Host, new FileLoadedInfo(photoInfo, LogFileType.Photo)));
                    this.OnLogMessageAppeared(new FileLoadedLogMessageEventArgs(this.PhotoLoader.DataLoader.Host, LogFileType.Photo, photoInfo));
                }

                this.ThrowIfCancellationRequested();
                // Re-acquiring the slot before the enumerator moves on means a pause stops the
                // next photo request, not just the next save. The slot is still held when the loop
                // ends; MainAction's finally releases it.
                this._semaphoreSlim.Wait();
            }
        }

        /// <summary>
        /// Проверка файлов
        /// </summary>
        /// <returns>Серийные номера устройств, директории которых заблокированы</returns>
        public override int[] GetReceivingArray()
        {
            try
            {
                // Lockers may be changed on the worker thread while this is read from another; any
                // failure while copying yields an empty array rather than an exception.
                return this.Lockers.Keys.ToArray();
            }
            catch (Exception)
            {
                return new int[0];
            }
        }

        /// <summary>
        /// Gets the photo information.
        /// </summary>
        /// <returns>The photo information</returns>
        protected IEnumerable<PhotoInfo> GetPhotoInfos()
        {
            IEnumerable<PhotoInfo> photoinfos = this.PreparePhotoInfos();
            // In Delta mode photos that already exist locally are filtered out. The query is lazy,
            // so Exists runs for each item as the loader enumerates it, after the folders are
            // locked.
            if (this.LoadingMode == LoadingMode.Delta)
            {
                photoinfos = photoinfos.Where(x => !this.PhotoProvider.Exists(x));
            }

            // The reset event is handed to the loader so it can stop fetching once cancellation is
            // signalled.
            foreach (var photoInfo in this.PhotoLoader.GetPhotoFiles(photoinfos, this.ResetEvent))
            {
                yield return photoInfo;
            }
        }

        /// <summary>
        /// Handles the specified photo information.
        /// </summary>
        /// <param name="photoInfo">The photo information.</param>
        protected virtual void Handle(PhotoInfo photoInfo)
        {
            this.PhotoProvider.Save(photoInfo);
        }

        /// <summary>
        /// Main Task
        /// </summary>
        private void MainAction()
        {
            DeviceDataLoaderModule.Logger.Trace(@"Task " + this.TaskId + @" was started");
            this.OnLogMessageAppeared
                (new StartLoadingLogMessageEventArgs(this.PhotoLoader.DataLoader.Host, LogFileType.Photo));
            try
            {
                this.ThrowIfCancellationRequested();
                // Locking happens before the receiving-array notification, so listeners see the
                // locked devices before the download begins.
                this.LockDeviceDirectories();
                this.OnReceivingArrayChanged();
                this.DownloadPhotoInfos(this.GetPhotoInfos());
                
                this.ThrowIfCancellationRequested();

                DeviceDataLoaderModule.Logger.Trace(@"Task " + this.TaskId + @" was completed");
            }
            catch (OperationCanceledException)
            {
                DeviceDataLoaderModule.Logger.Trace(@"Task " + this.TaskId + @" was cancelled");
            }
            finally
            {
                // Runs on success, cancellation and failure alike, so device folders are never
                // left locked after the task ends.
                this.UnlockDeviceDirectories();
                this.OnReceivingArrayChanged();
                // Release only when the slot is taken, so the count never goes above one. Failing
                // to release would leave a later resume or restart waiting forever.
                if (this._semaphoreSlim.CurrentCount <= 0)
                {
                    this._semaphoreSlim.Release();
                }
            }
        }

        /// <summary>
        /// Final Action in One Of finished Tasks
        /// </summary>
        /// <param name="task">The task.</param>
        private void FinalContinuation(Task task)
        {
            // Cancellation is inferred from the reset event being set. An
            // OperationCanceledException caught in MainAction lets the task end normally, so it
            // reaches this continuation, not the fault one.
            this.Status = this.ResetEvent.IsSet ? FileLoadingTaskStatus.Canceled : FileLoadingTaskStatus.Completed;
            switch (this.Status)
            {
                case FileLoadingTaskStatus.Completed:
                    this.OnLogMessageAppeared
                        (new TaskCompletedLogMessageEventArgs(this.PhotoLoader.DataLoader.Host, LogFileType.Photo, this._successDownloadCount));
                    break;
                case FileLoadingTaskStatus.Canceled:
                    this.OnLogMessageAppeared
                        (new TaskCancelledLogMessageEventArgs(this.PhotoLoader.DataLoader.Host, LogFileType.Photo, this._successDownloadCount));
                    break;
            }
        }

        /// <summary>
        /// Actions in faulted task
        /// </summary>
        /// <param name="task">The task.</param>
        private void FaultContinuation(Task task)
        {
            // Task.Exception wraps the real error in an AggregateException; the first inner
            // exception is the one reported. Both may be null, and the message is then passed as
            // null.
            Exception exception = task.Exception?.InnerException;
            TaskFailedLogMessageEventArgs args = new TaskFailedLogMessageEventArgs(this.PhotoLoader.DataLoader.Host, LogFileType.Photo, exception?.Message, exception, this._successDownloadCount);
            this.OnLogMessageAppeared(args);
            this.OnAutoGraphLogMessageAppeared(args);
            this._wasError = true;
            this.Status = FileLoadingTaskStatus.Failed;
        }

        /// <summary>
        /// Final Action in any finished Task
        /// </summary>
        /// <param name="loadTask">The loading continuation.</param>
        /// <param name="statusTask">The fault continuation.</param>
        private void HandleExceptions(Task loadTask, Task statusTask)
        {
            try
            {
                // Exceptions are swallowed because the outcome has already been reported by the
                // continuations; only the completion notification matters here.
                Task.WaitAll(loadTask, statusTask);
            }
            catch (AggregateException)
            {
            }
            finally
            {
                this.OnLoadingCompleted();
            }
        }
    }
}
