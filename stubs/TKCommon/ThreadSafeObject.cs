// Stand-in for the maker's TKCommon library: an object read and changed under a reader/writer lock.
using System;
using System.Threading;

namespace TKCommon
{
    public class ThreadSafeObject<T>
    {
        private readonly T _value;
        private readonly ReaderWriterLockSlim _locker;

        /// <param name="recursive">The lock may be taken again by the thread that holds it.</param>
        public ThreadSafeObject(T value, bool recursive)
        {
            _value = value;
            _locker = new ReaderWriterLockSlim(recursive ? LockRecursionPolicy.SupportsRecursion : LockRecursionPolicy.NoRecursion);
        }

        public TResult Read<TResult>(Func<T, TResult> read)
        {
            _locker.EnterReadLock();
            try { return read(_value); }
            finally { _locker.ExitReadLock(); }
        }

        public void Read(Action<T> read)
        {
            _locker.EnterReadLock();
            try { read(_value); }
            finally { _locker.ExitReadLock(); }
        }

        public void Write(Action<T> write)
        {
            _locker.EnterWriteLock();
            try { write(_value); }
            finally { _locker.ExitWriteLock(); }
        }
    }
}
