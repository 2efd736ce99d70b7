using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using RennoNo.UI.Module.Loading.LoadingTask;
using ServerProtocol;

namespace RennoNo.UI.Module
{
    /// <summary>
    /// The module's loading queue: tasks run one at a time in the order added; a task that ends (completed, cancelled or
    /// failed) stays listed and the next ready one starts. The events of the tasks are raised as the queue's own.
    /// </summary>
    internal class FileLoadingTaskProvider : BindingList<IFileLoadingTask>, IFileLoadingTaskProvider, ITypedList
    {
        private readonly object queueLock = new object();

        public event EventHandler NextTaskStarting;
        public event EventHandler<RequestRestoreTaskEventArgs> RequestRestoreTask;
        public event EventHandler<BillingStateEventArgs> BillingStateReceived;
        public event EventHandler<FileLoadingProgressEventArgs> FileLoadingProgress;
        public event EventHandler<FileLoadedEventArgs> FileLoaded;
        public event EventHandler LoadingCompleted;
        public event EventHandler<MainLogMessageEventArgsBase> LogMessageAppeared;
        public event EventHandler<MainLogMessageEventArgsBase> AutoGraphLogMessageAppeared;
        public event EventHandler ReceivingArrayChanged;

        public int RequestAttempts { get; set; } = 3;

        public bool IsUserTaskRunning
        {
            get { lock (queueLock) return this.Any(task => task.Status == FileLoadingTaskStatus.Running); }
        }

        int IFileLoadingTaskProvider.Add(IFileLoadingTask task)
        {
            int index;
            task.RequestAttempts = RequestAttempts;
            task.BillingStateReceived += (s, e) => BillingStateReceived?.Invoke(this, e);
            task.FileLoadingProgress += (s, e) => FileLoadingProgress?.Invoke(this, e);
            task.FileLoaded += (s, e) => FileLoaded?.Invoke(this, e);
            task.LogMessageAppeared += (s, e) => LogMessageAppeared?.Invoke(this, e);
            task.AutoGraphLogMessageAppeared += (s, e) => AutoGraphLogMessageAppeared?.Invoke(this, e);
            task.ReceivingArrayChanged += (s, e) => ReceivingArrayChanged?.Invoke(this, e);
            task.LoadingCompleted += Task_LoadingCompleted;
            lock (queueLock)
            {
                Add(task);
                index = IndexOf(task);
            }
            RunNext();
            return index;
        }

        public void Cancel(IFileLoadingTask task)
        {
            task.Cancel();
            ResetItem(IndexOf(task));
            RunNext();
        }

        public List<IFileLoadingTaskSnapshot> GetTasksSnapshots()
        {
            lock (queueLock) return this.Select(task => task.GetSnapshot()).ToList();
        }

        public int[] GetReceivingArray()
        {
            lock (queueLock)
                return this.Where(task => task.Status == FileLoadingTaskStatus.Running)
                    .SelectMany(task => task.GetReceivingArray()).Distinct().ToArray();
        }

        public string GetListName(PropertyDescriptor[] listAccessors)
        {
            return string.Empty;
        }

        public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
        {
            return TypeDescriptor.GetProperties(typeof(IFileLoadingTask));
        }

        public void Dispose()
        {
            lock (queueLock)
            {
                foreach (var task in this.ToList())
                    task.Dispose();
            }
        }

        private void Task_LoadingCompleted(object sender, EventArgs e)
        {
            int index = IndexOf((IFileLoadingTask)sender);
            if (index >= 0)
                ResetItem(index);
            LoadingCompleted?.Invoke(this, e);
            RunNext();
        }

        /// <summary>Starts the first ready task when none runs.</summary>
        private void RunNext()
        {
            IFileLoadingTask next;
            lock (queueLock)
            {
                if (this.Any(task => task.Status == FileLoadingTaskStatus.Running))
                    return;
                next = this.FirstOrDefault(task => task.Status == FileLoadingTaskStatus.Ready);
            }
            if (next == null)
                return;
            NextTaskStarting?.Invoke(this, EventArgs.Empty);
            next.StartOrResume();
            ResetItem(IndexOf(next));
        }
    }
}
