/*
 * Runs a set of child file-loading tasks as one task, with at most MaxRunningTasks of them active
 * at a time, and passes their events on as its own. The constructors check the children, subscribe
 * to their events and queue them. Starting moves tasks from the queue to the running list until
 * the limit is reached. When a child completes, its handler disposes it, removes it and starts the
 * next queued task. Once both lists are empty, the pool marks itself completed and raises its own
 * completion event; pause, resume, cancel and snapshot all work on the two lists under one lock.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using NLog;
using ServerProtocol;

namespace RennoNo.UI.Module.Loading.LoadingTask
{
    public class FileLoadingTaskPool : FileLoadingTaskBase
    {
        public override string Name { get; set; } = "Пул задач загрузки данных с устройств";
        /// <summary>
        /// This flag only ever goes from false to true: once any finished child reports an error,
        /// the pool reports an error for good.
        /// </summary>
        public override bool WasError => _wasError;
        protected bool _wasError = false;

        /// <summary>
        /// Guards QueueTasks and RunningTasks during start, pause, resume, cancel, completion,
        /// snapshot, receiving-array reads and disposal.
        /// </summary>
        private readonly object _locker = new object();
        /// <summary>
        /// Holds tasks not yet started, in the order they were given; the first element is the next
        /// one started.
        /// </summary>
        protected readonly List<IFileLoadingTask> QueueTasks = new List<IFileLoadingTask>();
        /// <summary>
        /// Holds tasks that were started and have not yet completed; TryToStartNextTaskInQueue only
        /// adds here while the count is below MaxRunningTasks.
        /// </summary>
        protected readonly List<IFileLoadingTask> RunningTasks = new List<IFileLoadingTask>();
        protected readonly object LoadingCompletedEventLocker = new object();
        public int MaxRunningTasks
        {
            get => _maxRunningTasks;
            protected set => _maxRunningTasks = value;
        }
        private int _maxRunningTasks;
        protected FileLoadingTaskPool(int maxRunningTasks)
        {
            // A limit of 0 or less throws; a limit of 1 runs the children strictly one after
            // another.
            if (maxRunningTasks < 1)
            {
                throw new ArgumentException("Максимальное кол-во запускаемых одновременно задач должно быть >= 1.", nameof(maxRunningTasks));
            }
            MaxRunningTasks = maxRunningTasks;
        }
        public FileLoadingTaskPool(int maxRunningTasks, ICollection<IFileLoadingTask> tasks) : this(maxRunningTasks)
        {
            if (tasks == null) throw new ArgumentNullException(nameof(tasks));
            // An empty pool is refused because the pool only detects completion when a child
            // finishes, so with no children it would never complete.
            if (!tasks.Any()) throw new ArgumentException("Нужна хотя бы одна задача.", nameof(tasks));
            MutualSubscribeChildTasks(tasks);
        }
        public FileLoadingTaskPool(int maxRunningTasks, params IFileLoadingTask[] tasks) : this(maxRunningTasks)
        {
            if (tasks == null) throw new ArgumentNullException(nameof(tasks));
            if (!tasks.Any()) throw new ArgumentException("Нужна хотя бы одна задача.", nameof(tasks));
            MutualSubscribeChildTasks(tasks);
        }
        /// <summary>
        /// Only children in the Ready state are accepted. If a later child in the sequence throws,
        /// the earlier ones stay subscribed and queued.
        /// </summary>
        private void MutualSubscribeChildTasks(IEnumerable<IFileLoadingTask> e)
        {
            foreach (IFileLoadingTask task in e)
            {
                switch (task.Status)
                {
                    case FileLoadingTaskStatus.Ready:
                        task.BillingStateReceived += TaskOnBillingStateReceived;
                        task.LoadingCompleted += TaskOnLoadingCompleted;
                        task.ReceivingArrayChanged += TaskOnReceivingArrayChanged;
                        task.FileLoadingProgress += TaskOnFileLoadingProgress;
                        task.LogMessageAppeared += TaskOnLogMessageAppeared;
                        task.FileLoaded += TaskOnFileLoaded;
                        task.AutoGraphLogMessageAppeared += TaskOnAutoGraphLogMessageAppeared;
                        QueueTasks.Add(task);
                        break;
                    default:
                        throw new ArgumentException($"Задачи в состоянии {task.Status} не поддерживаются!");
                }
            }
        }
        protected override void StartReadyToRunTask()
        {
            DebugLog.ThreadPin(false, $"{GetType().Name}: начали процесс запуска задач на выполнение и перезапуска в случае ошибки.");
            Status = FileLoadingTaskStatus.Running;
            lock (_locker)
            {
                while (TryToStartNextTaskInQueue()) ;
            }
        }
        protected override void ResumePausedTask()
        {
            DebugLog.ThreadPin(false, $"{GetType().Name}: начали процесс возобновления задач.");
            lock (_locker)
            {
                // Queued tasks are not resumed here; they start only when a running slot frees up.
                foreach (IFileLoadingTask task in RunningTasks)
                {
                    task.StartOrResume();
                }
            }
        }
        protected override void CancelRunningOrPausedTask()
        {
            DebugLog.ThreadPin(false, $"{GetType().Name}: начали процесс остановки задач.");
            Task[] tasks;
            lock (_locker)
            {
                // Cancellation tasks are gathered under the lock but awaited after it is released,
                // so child completion handlers, which take the same lock, are not held up during
                // the wait.
                tasks = RunningTasks.Union(QueueTasks).Select(e =>
                {
                    try
                    {
                        return e.CancelAsync();
                    }
                    catch (ObjectDisposedException)
                    {
                        // A child that was already disposed gives null here, and the Where drops
                        // it so WaitAll gets only real tasks.
                        return null;
                    }
                }).Where(e => e != null).ToArray();
            }
            Task.WaitAll(tasks);
        }
        protected override void CancelReadyTask()
        {
            DebugLog.ThreadPin(false, $"{GetType().Name}: отменили пул задач, все задачи помечены к удалению.");
            lock (_locker)
            {
                foreach (IFileLoadingTask task in QueueTasks.Union(RunningTasks))
                {
                    // The handler is unsubscribed before Cancel so the child's completion does not
                    // run TaskOnLoadingCompleted; the pool raises completion once, after clearing
                    // both lists.
                    task.LoadingCompleted -= TaskOnLoadingCompleted;
                    task.Cancel();
                    task.Dispose();
                }
                QueueTasks.Clear();
                RunningTasks.Clear();
            }
            OnLoadingCompleted();
        }
        protected override void PauseRunningTask()
        {
            DebugLog.ThreadPin(false, $"{GetType().Name}: начали процесс приостановки потока пула задач.");
            lock (_locker)
            {
                // Only running tasks are paused, since queued ones have not started.
                Task.WaitAll(RunningTasks.Select(e => e.PauseAsync()).ToArray());
            }
        }
        private bool TryToStartNextTaskInQueue()
        {
            lock (_locker)
            {
                // The check and the move from queue to running list happen under one lock, so two
                // completions cannot both fill the same free slot.
                if (RunningTasks.Count < MaxRunningTasks && QueueTasks.Any())
                {
                    IFileLoadingTask task = QueueTasks.First();
                    RunningTasks.Add(task);
                    QueueTasks.Remove(task);
                    DebugLog.ThreadPin(false, $"{GetType().Name}: запуск задачи на загрузку данных с устрйоства.");
                    // Each child takes the pool's RequestAttempts value just before it starts.
                    task.RequestAttempts = RequestAttempts;
                    task.StartOrResume();
                    return true;
                }
            }
            // This line is logged on every false return, including calls made from the completion
            // handler.
            DebugLog.ThreadPin(false, $"{GetType().Name}: процесс запуска задач на выполнение и перезапуска в случае ошибки окончен.");
            return false;
        }
        private void TaskOnBillingStateReceived(object sender, BillingStateEventArgs e) => OnBillingStateReceived(e);
        protected virtual void TaskOnFileLoadingProgress(object sender, FileLoadingProgressEventArgs e) => OnFileLoadingProgress(e);
        protected virtual void TaskOnFileLoaded(object sender, FileLoadedEventArgs e) => OnFileLoaded(e);
        /// <summary>
        /// Completion of a child frees one slot: it is disposed and dropped from both lists, and
        /// its error is merged into the pool's flag. Then either the next queued task starts or,
        /// when nothing remains, the pool completes.
        /// </summary>
        protected virtual void TaskOnLoadingCompleted(object sender, EventArgs e)
        {
            bool completed = false;
            lock (_locker)
            {
                using (IFileLoadingTask task = (IFileLoadingTask)sender)
                {
                    task.LoadingCompleted -= TaskOnLoadingCompleted;
                    task.Dispose();
                    RunningTasks.Remove(task);
                    QueueTasks.Remove(task);
                    _wasError = _wasError || task.WasError;
                }
                if (QueueTasks.Any())
                {
                    // Only one task is started per completion, matching the one slot just freed.
                    TryToStartNextTaskInQueue();
                }
                else if (!RunningTasks.Any())
                {
                    DebugLog.ThreadPin(false, $"{GetType().Name}: Пул задач был полностью выполнен.");
                    Status = FileLoadingTaskStatus.Completed;
                    completed = true;
                }
            }
            // The pool's completion event is raised outside the lock, so subscribers can call back
            // into the pool without waiting on _locker.
            if (completed)
            {
                OnLoadingCompleted();
            }
        }
        protected virtual void TaskOnLogMessageAppeared(object sender, MainLogMessageEventArgsBase e) => OnLogMessageAppeared(e);
        protected virtual void TaskOnAutoGraphLogMessageAppeared(object sender, MainLogMessageEventArgsBase e) =>
            OnAutoGraphLogMessageAppeared(e);
        private void TaskOnReceivingArrayChanged(object sender, EventArgs e) => OnReceivingArrayChanged();
        protected override IFileLoadingTaskSnapshot GetTaskSnapshot()
        {
            lock (_locker)
            {
                List<IFileLoadingTaskSnapshot> snapshots = RunningTasks.Union(QueueTasks).Select(e => e.GetSnapshot()).ToList();
                // Returns null when no children remain, for example after every child has
                // completed.
                return snapshots.Any() ? new FileLoadingTaskPoolSnapshot(Priority, Name, MaxRunningTasks, snapshots) : null;
            }
        }
        public override int[] GetReceivingArray()
        {
            // Waits up to 3000 ms for the lock; on timeout the caller gets an empty array instead
            // of blocking further.
            if (!Monitor.TryEnter(_locker, 3000))
            {
                return new int[] { };
            }
            try { return RunningTasks.SelectMany(e => e.GetReceivingArray()).ToArray(); }
            finally { Monitor.Exit(_locker); }
        }
        #region Dispose
        /// <param name="disposing">true - управляемые и неуправляемые ресурсы, false - только неуправляемые.</param>
        protected override void Dispose(bool disposing)
        {
            if (Disposed) return;
            // уничтожаем управляемые ресурсы
            if (disposing)
            {
                // A pool that was started and not yet cancelled is cancelled first; the remaining
                // children are then disposed and both lists emptied.
                if (Status != FileLoadingTaskStatus.Ready && !Cancelled) Cancel();
                lock (_locker)
                {
                    foreach (IFileLoadingTask task in RunningTasks.Union(QueueTasks))
                    {
                        task.Dispose();
                    }
                    RunningTasks.Clear();
                    QueueTasks.Clear();
                }
            }
            base.Dispose(disposing);
            // Disposed is set only after base disposal; a second call returns at the first check.
            Disposed = true;
        }
        #endregion
    }
}
