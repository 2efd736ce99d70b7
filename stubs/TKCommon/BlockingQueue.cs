// Stand-in for the maker's TKCommon library: a queue that a consumer thread waits on.
using System.Collections.Generic;
using System.Threading;

namespace TKCommon
{
    public class BlockingQueue<T> where T : class
    {
        private readonly Queue<T> _queue = new Queue<T>();
        private readonly bool _unique;
        private bool _stopped;

        /// <param name="unique">An item already waiting in the queue is not queued again.</param>
        public BlockingQueue(bool unique)
        {
            _unique = unique;
        }

        public int Count
        {
            get { lock (_queue) return _queue.Count; }
        }

        /// <summary>Queues an item; false when the queue is stopped or (unique) the item waits already.</summary>
        public bool Enqueue(T item)
        {
            lock (_queue)
            {
                if (_stopped || (_unique && _queue.Contains(item)))
                    return false;
                _queue.Enqueue(item);
                Monitor.PulseAll(_queue);
                return true;
            }
        }

        /// <summary>The next item, waiting for one up to timeout milliseconds (-1: without end); null when the time ran out or the queue was stopped and is empty.</summary>
        public T Dequeue(int timeout)
        {
            lock (_queue)
            {
                while (!_stopped && _queue.Count == 0)
                {
                    if (!Monitor.Wait(_queue, timeout))
                        return null;
                }
                return _queue.Count == 0 ? null : _queue.Dequeue();
            }
        }

        /// <summary>Stops the queue: nothing more is queued; consumers get what waits, then null.</summary>
        public void Stop()
        {
            lock (_queue)
            {
                _stopped = true;
                Monitor.PulseAll(_queue);
            }
        }
    }
}
