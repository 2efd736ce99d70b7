/*
 * Immutable event data for one chat message: its Guid, time, sender, text and an IsSent flag,
 * fixed by the constructor and exposed through get-only properties.
 */
using System;

namespace VeldaRel
{
    public class MessageEventArgs : EventArgs
    {
        private readonly Guid _id;
        public Guid Id
        {
            get
            {
                return _id;
            }
        }

        private readonly DateTime _time;
        public DateTime Time
        {
            get
            {
                return _time;
            }
        }

        private readonly string _sender;
        public string Sender
        {
            get
            {
                return _sender;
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

        private readonly bool _isSent;
        public bool IsSent
        {
            get
            {
                return _isSent;
            }
        }

        /// <summary>
        /// Nothing is validated, so an empty Guid or null strings pass straight through to
        /// handlers.
        /// </summary>
        public MessageEventArgs(Guid id, DateTime time, String sender, String message, bool isSent)
        {
            this._id = id;
            this._time = time;
            this._sender = sender;
            this._message = message;
            this._isSent = isSent;
        }
    }
}
