using System;

namespace AutoGRAPHUserPanel.UI {
    /// <summary>
    /// Action run by a button of the user toolbar
    /// </summary>
    public interface IAction {
        /// <summary>
        /// Generates when execution finished, with or without errors
        /// </summary>
        event EventHandler Completed;

        /// <summary>
        /// Generates when execution finished with errors
        /// </summary>
        event EventHandler<UserPanelActionErrorEventArgs> Error;

        /// <summary>
        /// True if the last execution ended with errors
        /// </summary>
        bool LastExecutionEndedWithErrors { get; }

        /// <summary>
        /// Do action
        /// </summary>
        void Do();

        /// <summary>
        /// Asks a running action to stop without waiting for it
        /// </summary>
        void StopAsync();

        /// <summary>
        /// Settings that recreate this action when the toolbar is loaded again
        /// </summary>
        Settings.ActionSettingsBase CreateActionSettings();
    }
}
