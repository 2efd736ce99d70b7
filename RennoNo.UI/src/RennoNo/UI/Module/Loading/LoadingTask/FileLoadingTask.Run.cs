using System;
using System.Threading.Tasks;

namespace RennoNo.UI.Module.Loading.LoadingTask
{
    public abstract partial class FileLoadingTask
    {
        /// <summary>
        /// Runs the loading on a pool thread: the device folders are locked, the files asked of the server (with the
        /// attempts allowed) are handled one by one, then the folders are unlocked. The task ends Completed, Canceled
        /// (the reset event was set) or Failed, says so in the log and raises LoadingCompleted.
        /// </summary>
        protected override void StartReadyToRunTask()
        {
            ResetEvent.Reset();
            savedFilesCount = 0;

            executorTask = Task.Factory.StartNew(() =>
            {
                OnLogMessageAppeared(new StartLoadingLogMessageEventArgs(DataLoader.Host, LogFileType));
                try
                {
                    ThrowIfCancellationRequested();
                    LockDeviceDirectories();
                    OnReceivingArrayChanged();
                    Handle(LoadFilesWithAttemptsControl());
                }
                finally
                {
                    UnlockDeviceDirectories();
                    OnReceivingArrayChanged();
                    // The loop may end while holding the pause slot (cancellation, an error, or after its last wait).
                    if (pauseLocker.CurrentCount == 0)
                        pauseLocker.Release();
                }
            });

            executorTask.ContinueWith(task =>
            {
                try
                {
                    if (task.IsFaulted && !(task.Exception?.InnerException is OperationCanceledException))
                    {
                        var inner = task.Exception?.InnerException;
                        var failed = new TaskFailedLogMessageEventArgs(DataLoader.Host, LogFileType, inner?.Message, inner, savedFilesCount);
                        Status = FileLoadingTaskStatus.Failed;
                        OnAutoGraphLogMessageAppeared(failed);
                        OnLogMessageAppeared(failed);
                    }
                    else if (ResetEvent.IsSet)
                    {
                        Status = FileLoadingTaskStatus.Canceled;
                        OnLogMessageAppeared(new TaskCancelledLogMessageEventArgs(DataLoader.Host, LogFileType, savedFilesCount));
                    }
                    else
                    {
                        Status = FileLoadingTaskStatus.Completed;
                        OnLogMessageAppeared(new TaskCompletedLogMessageEventArgs(DataLoader.Host, LogFileType, savedFilesCount));
                    }
                }
                finally
                {
                    OnLoadingCompleted();
                }
            });
        }
    }
}
