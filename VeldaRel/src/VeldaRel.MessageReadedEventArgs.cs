/*
 * Event data pairing an array of sender names with one time, set at construction.
 */
using System;

namespace VeldaRel
{
    public class MessageReadedEventArgs : EventArgs
    {
        /// <summary>
        /// Only the reference is readonly: the getter returns the same array the constructor
        /// received, so the caller and the handlers can change its elements.
        /// </summary>
        private readonly string[] _senders;
        public string[] Senders
        {
            get
            {
                return _senders;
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

        public MessageReadedEventArgs(string[] senders, DateTime time)
        {
            this._senders = senders;
            this._time = time;
        }
    }
}
