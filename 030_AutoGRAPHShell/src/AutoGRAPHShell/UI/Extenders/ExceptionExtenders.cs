using AutoGRAPHShell.Classes;
using System;
using System.Linq;

namespace AutoGRAPHShell.UI.Extenders
{
    /// <summary>
    /// Extension methods for resolving the true error in an asynchronous task.
    /// </summary>
    public static class ExceptionExtenders
    {
        /// <summary>
        /// Gets the first inner exception of a faulted task.
        /// </summary>
        /// <param name="task">The task being evaluated for exceptions</param>
        /// <returns>
        /// The first of the inner exceptions if there are any, else the inner exception
        /// or the aggregate exception itself. Null if the task did not fault or has no exception.
        /// </returns>
        public static Exception TaskException(this System.Threading.Tasks.Task task)
        {
            if (task.IsFaulted == false) { return null; }
            var aggregate = task.Exception;
            if (aggregate == null) { return null; }
            if (task.Exception.InnerExceptions != null)
            {
                if (task.Exception.InnerExceptions.Any())
                {
                    return task.Exception.InnerExceptions[0];
                }
            }
            return task.Exception.InnerException ?? task.Exception;
        }
    }
}
