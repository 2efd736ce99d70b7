/*
 * Task pool that merges its tasks' log messages into one summary per run. A start message is
 * passed on only when no started task is still running, and failure messages are passed on at
 * once. End messages are counted and their file counts summed until the last running task ends,
 * and then one cancelled or completed message carries the total. Both counters change only under
 * syncRoot.
 */
using BINParser;
using System.Collections.Generic;

namespace RennoNo.UI.Module.Loading.LoadingTask
{
    public class CombiningLogMessagesFileLoadingTaskPool : FileLoadingTaskPool
    {
        public CombiningLogMessagesFileLoadingTaskPool(int maxRunningTasks) : base(maxRunningTasks)
        {
        }

        public CombiningLogMessagesFileLoadingTaskPool(int maxRunningTasks, ICollection<IFileLoadingTask> tasks)
            : base(maxRunningTasks, tasks)
        {
        }

        public CombiningLogMessagesFileLoadingTaskPool(int maxRunningTasks, params IFileLoadingTask[] tasks)
            : base(maxRunningTasks, tasks)
        {
        }


        private readonly object syncRoot = new object();
        protected override void TaskOnLogMessageAppeared(object sender, MainLogMessageEventArgsBase e)
        {
            // сообщение о запуске выводим только для первой задачи
            if (e is StartLoadingLogMessageEventArgs)
            {
                lock (syncRoot)
                {
                    // runningTasksCount counts started tasks that have not yet ended, so a start
                    // message arriving while another task runs is swallowed.
                    if (runningTasksCount == 0)
                        base.TaskOnLogMessageAppeared(sender, e);

                    runningTasksCount++;
                }

                return;
            }

            if (!(e is TaskEndedLogMessageEventArgs))
            {
                base.TaskOnLogMessageAppeared(sender, e);
                return;
            }

            // сообщения об ошибках выводим сразу же
            if (e is TaskFailedLogMessageEventArgs)
                base.TaskOnLogMessageAppeared(sender, e);

            lock (syncRoot)
            {
                // сообщения о выполнении каких-либо задач объединяем
                if (e is TaskEndedLogMessageEventArgs endedLogMessages)
                {
                    runningTasksCount--;
                    loadedFilesCount += endedLogMessages.LoadedFilesCount;

                    if (runningTasksCount == 0)
                    {
                        // Example: two tasks loading 3 and 5 files end in turn; the count goes 2,
                        // 1, 0 and the total 3, 8, so one message with 8 files is raised, using
                        // the host and file type of the last ended task.
                        TaskEndedLogMessageEventArgs result;
                        if (Cancelled)
                            result = new TaskCancelledLogMessageEventArgs(endedLogMessages.Host, endedLogMessages.FileType, loadedFilesCount);
                        else
                            result = new TaskCompletedLogMessageEventArgs(endedLogMessages.Host, endedLogMessages.FileType, loadedFilesCount);

                        OnLogMessageAppeared(result);

                        // Reset so that the next run's summary starts from zero.
                        loadedFilesCount = 0;
                    }
                }
            }
        }

        private int runningTasksCount;
        private int loadedFilesCount;
    }
}
