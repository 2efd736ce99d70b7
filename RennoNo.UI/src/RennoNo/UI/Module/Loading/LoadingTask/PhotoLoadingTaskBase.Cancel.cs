using System;
using System.Linq;

namespace RennoNo.UI.Module.Loading.LoadingTask
{
    public abstract partial class PhotoLoadingTaskBase
    {
        /// <summary>
        /// Sets the cancel flag, resumes a paused worker so it sees it, and waits until the worker and its outcome
        /// handling have ended.
        /// </summary>
        /// <summary>
        /// Locks each device's photo folder, in ascending serial number order (the order every task locks in); a folder
        /// that cannot be locked fails the task.
        /// </summary>
        protected void LockDeviceDirectories()
        {
            foreach (var serialNumber in Devices.OrderBy(e => e))
            {
                ThrowIfCancellationRequested();
                if (Lockers.ContainsKey(serialNumber))
                    continue;
                var locker = LockDeviceDirectory(serialNumber);
                if (locker == null)
                    throw new TimeoutException("The photo folder of the device " + serialNumber + " could not be locked.");
                Lockers.Add(serialNumber, locker);
            }
        }

        protected override void CancelRunningOrPausedTask()
        {
            ResetEvent.Set();
            if (Status == FileLoadingTaskStatus.Paused)
                StartOrResume(true);
            try
            {
                _targetTask?.Wait();
            }
            catch (AggregateException)
            {
            }
        }
    }
}
