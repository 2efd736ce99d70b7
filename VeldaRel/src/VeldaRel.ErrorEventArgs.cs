/*
 * Carries an error kind and a message text to event handlers; both are fixed at construction and
 * read-only afterwards.
 */
using System;

namespace VeldaRel
{
    public class ErrorEventArgs : EventArgs
    {
        private readonly ErrorType _error;
        public ErrorType Error
        {
            get
            {
                return _error;
            }
        }

        private readonly String _message;
        public string Message
        {
            get
            {
                return _message;
            }
        }

        public ErrorEventArgs(ErrorType error, String message)
        {
            this._error = error;
            this._message = message;
        }
    }
}
