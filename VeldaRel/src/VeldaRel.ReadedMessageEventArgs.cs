/*
 * Immutable event data pairing a message Guid with a time, both set by the constructor and exposed
 * read-only.
 */
using System;

namespace VeldaRel
{
    public class ReadedMessageEventArgs : EventArgs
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

        public ReadedMessageEventArgs(Guid id, DateTime time)
        {
            this._id = id;
            this._time = time;
        }
    }
}
