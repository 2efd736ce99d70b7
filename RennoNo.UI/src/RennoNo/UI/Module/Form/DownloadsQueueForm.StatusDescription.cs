using RennoNo.UI.Module.Loading.LoadingTask;

namespace RennoNo.UI.Module.Form
{
    public partial class DownloadsQueueForm
    {
        /// <summary>The status column's text for a task's status (a cancel asked of a running task shows it running).</summary>
        private string StatusDescription(FileLoadingTaskStatus status)
        {
            switch (status & ~FileLoadingTaskStatus.CancelRequester)
            {
                case FileLoadingTaskStatus.Ready: return str_TaskStatusReady;
                case FileLoadingTaskStatus.Running: return str_TaskStatusRunning;
                case FileLoadingTaskStatus.Paused: return str_TaskStatusPaused;
                case FileLoadingTaskStatus.Completed: return str_TaskStatusCompleted;
                case FileLoadingTaskStatus.Canceled: return str_TaskStatusCanceled;
                case FileLoadingTaskStatus.Failed: return str_TaskStatusFailed;
                default: return status.ToString();
            }
        }
    }
}
