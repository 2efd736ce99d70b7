/*
 * Event arguments holding one message string, set once in the constructor, stored as given and
 * read back through Message.
 */
namespace AutoGRAPHShell.UI.Controls {
    using System;

    public class ErrorEventArgs : EventArgs {
        #region Properties

        private readonly string message;
        public string Message {
            get {
                return this.message;
            }
        }

        #endregion

        public ErrorEventArgs(string message) {
            this.message = message;
        }
    }
}
