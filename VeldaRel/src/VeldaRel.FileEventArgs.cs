/*
 * Immutable event data for a file event: a time, a sender, a file string and an IsSent flag, all
 * set once by the constructor.
 */
using System;

namespace VeldaRel
{
    public class FileEventArgs : EventArgs
    {
        private readonly DateTime _time;
        public DateTime Time
        {
            get
            {
                return _time;
            }
        }

        private readonly String _sender;
        public string Sender
        {
            get
            {
                return _sender;
            }
        }

        private readonly String _file;
        public string File
        {
            get
            {
                return _file;
            }
        }

        private readonly bool _isSent;
        public bool IsSent
        {
            get
            {
                return _isSent;
            }
        }

        /// <summary>
        /// Stores each argument unchecked, so a null sender or file string reaches handlers as
        /// null.
        /// </summary>
        public FileEventArgs(DateTime time, String sender, String file, bool isSent)
        {
            this._time = time;
            this._sender = sender;
            this._file = file;
            this._isSent = isSent;
        }
    }
}
