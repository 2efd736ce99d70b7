using System;

namespace AutoGRAPHUserPanel.UI {
    public abstract class ActionBase : IAction {
        #region IAction implementation

        public event EventHandler Completed;

        /// <summary>
        /// Generates when execution finished with errors
        /// </summary>
        public event EventHandler<UserPanelActionErrorEventArgs> Error;

        /// <summary>
        /// True if the last execution ended with errors
        /// </summary>
        public bool LastExecutionEndedWithErrors { get; private set; }
        #endregion

        protected ActionBase() {
            // The base subscribes to its own Error event, so every raised error sets
            // LastExecutionEndedWithErrors regardless of outside handlers.
            Error += OnErrorOccured;
        }

        /// <summary>
        /// Do action
        /// </summary>
        public void Do() {
            // The flag is reset before each run, so it reflects only the latest execution.
            LastExecutionEndedWithErrors = false;
            ProtectedDo();
        }

        /// <summary>
        /// Generate event Completed
        /// </summary>
        protected virtual void OnCompleted() {
            // Copying the delegate to a local keeps a handler removed on another thread from
            // leaving a null between the check and the call.
            var completed = Completed;
            completed?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Generate event Error
        /// </summary>
        /// <param name="e">Error details</param>
        protected virtual void OnError(UserPanelActionErrorEventArgs e) {
            var completedWithError = Error;
            completedWithError?.Invoke(this, e);
        }
        private void OnErrorOccured(object sender, UserPanelActionErrorEventArgs e) {
            LastExecutionEndedWithErrors = true;
        }
        public abstract void Stop();
        public abstract void StopAsync();
        public abstract Settings.ActionSettingsBase CreateActionSettings();
        protected abstract void ProtectedDo();
    }
}
