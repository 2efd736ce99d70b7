/*
 * Wraps a base scheduled-task list so that each task becomes the UI SheduleTask, passes a shell
 * provider to every task, computes next run times and runs the tasks that are due. The loops cast
 * every entry to SheduleTask, so TasksList is expected to hold only that type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AGInterfaces;
using FastReport;
using MsgPack.Serialization;
using Polenter.Serialization;

namespace LorneDor.UI
{
    public class SheduledTasksList : LorneDor.SheduledTasksList
    {
        private IAutoGRAPHShell ts;

        public SheduledTasksList() { }

        public SheduledTasksList(LorneDor.SheduledTasksList sheduledTasksList)
        {
            // A null source leaves TasksList as the base class sets it.
            if (sheduledTasksList != null)
            {
                TasksList = new List<LorneDor.SheduleTask>();
                foreach (var task in sheduledTasksList.TasksList)
                    TasksList.Add(new SheduleTask(task));
            }
        }

        /// <summary>
        /// Left out of both MessagePack and SharpSerializer output.
        /// </summary>
        [MessagePackIgnore]
        [ExcludeFromSerialization]
        public IAutoGRAPHShell baseShellProvider
        {
            get { return ts; }
            set
            {
                ts = value;
                // Only tasks already in the list get the provider.
                foreach (SheduleTask task in TasksList)
                    task.baseShellProvider = value;
            }
        }

        /// <summary>
        /// Рассчитать всем задачам максимально близкое время следующего запуска
        /// </summary>
        /// <returns>Расчитались ли все задачи</returns>
        public bool CalculateAllSheduledTime()
        {
            var res = true;
            // Non-short-circuiting &= still calculates every task after a failure; results true,
            // false, true give false.
            foreach (SheduleTask task in TasksList)
                res &= task.CalculateNextSheduledTime();

            return res;
        }

        /// <summary>
        /// Запуск всех корректных активных задач, время следующего запуска которых уже наступило
        /// </summary>
        public void Process()
        {
            // A task is due only when its next time is strictly earlier than now.
            foreach (SheduleTask task in TasksList.Where(e => e.NextSheduledTime < DateTime.Now))
            {
                if (task.IsCorrect() && task.IsActive)
                {
                    EnvironmentSettings env = new EnvironmentSettings();
                    // Progress display is off only while the task runs.
                    env.ReportSettings.ShowProgress = false;

                    task.RunTask();

                    env.ReportSettings.ShowProgress = true;
                }
            }
        }
    }
}
