using System;

namespace AutoGRAPHUserPanel.UI {
    /// <summary>
    /// Error details of an action
    /// </summary>
    public class UserPanelActionErrorEventArgs : EventArgs {
        /// <summary>
        /// Error text shown to the user
        /// </summary>
        public string Message { get; }

        public UserPanelActionErrorEventArgs(string message) {
            Message = message;
        }
    }
}
