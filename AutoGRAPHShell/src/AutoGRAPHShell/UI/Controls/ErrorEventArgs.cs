/*
 * Event data holding a message string set once in the constructor and read back through Message;
 * it is stored unchecked, null included.
 */
using System;

namespace AutoGRAPHShell.UI.Controls
{
    public class ErrorEventArgs : EventArgs
    {
        #region Auto Properties

        private readonly string _message;
        public string Message {
            get {
                return _message;
            }
        }

        #endregion

        public ErrorEventArgs(string message)
        {
            _message = message;
        }
    }
}
