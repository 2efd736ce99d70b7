namespace RennoNo.UI.Module {
    using System;

    using RennoNo.UI.Module.Loading.LoadingTask;

    /// <summary>
    ///     Encapsulates a request to restore a task from a snapshot.
    /// </summary>
    public class RequestRestoreTaskEventArgs : EventArgs {
        /// <summary>
        ///     Gets the snapshot of the task.
        /// </summary>
        public IFileLoadingTaskSnapshot Snapshot { get; }

        /// <summary>
        ///     Initializes a new instance of the <see cref="RequestRestoreTaskEventArgs"/> class.
        /// </summary>
        ///
        /// <param name="snapshot">The snapshot to relay.</param>
        public RequestRestoreTaskEventArgs(IFileLoadingTaskSnapshot snapshot) {
            this.Snapshot = snapshot;
        }
    }
}
