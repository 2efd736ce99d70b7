using System;

namespace RennoNo.UI.Module.Loading.LoadingTask.AdditionalLoading
{
    public abstract partial class LogLoadingTaskBase
    {
        /// <summary>
        /// Sets the cancel flag, resumes a paused worker so it sees it, and waits until the worker and its log
        /// continuations have ended.
        /// </summary>
        protected override void CancelRunningOrPausedTask()
        {
            ResetEvent.Set();
            if (Status == FileLoadingTaskStatus.Paused)
                StartOrResume(true);
            try
            {
                _task?.Wait();
            }
            catch (AggregateException)
            {
            }
        }
    }
}
