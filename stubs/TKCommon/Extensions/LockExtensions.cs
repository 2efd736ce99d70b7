// Stand-in for the maker's TKCommon library: helpers that run code under a ReaderWriterLockSlim.
using System;
using System.Threading;

namespace TKCommon
{
    public static class LockExtensions
    {
        /// <summary>Reads under the read lock.</summary>
        public static T Read<T>(this ReaderWriterLockSlim locker, Func<T> read)
        {
            locker.EnterReadLock();
            try
            {
                return read();
            }
            finally
            {
                locker.ExitReadLock();
            }
        }

        /// <summary>Writes under the write lock (taken unless this thread holds it already).</summary>
        public static void SelfCatchWrite(this ReaderWriterLockSlim locker, Action write)
        {
            if (locker.IsWriteLockHeld)
            {
                write();
                return;
            }
            locker.EnterWriteLock();
            try
            {
                write();
            }
            finally
            {
                locker.ExitWriteLock();
            }
        }

        /// <summary>
        /// Under the upgradable read lock (taken unless this thread holds it already): runs ifTrue when condition holds,
        /// else ifFalse; the actions may take the write lock.
        /// </summary>
        public static void SelfCatchUpgradableRead(this ReaderWriterLockSlim locker, Func<bool> condition, Action ifTrue, Action ifFalse = null)
        {
            bool held = locker.IsUpgradeableReadLockHeld || locker.IsWriteLockHeld;
            if (!held)
                locker.EnterUpgradeableReadLock();
            try
            {
                if (condition())
                    ifTrue?.Invoke();
                else
                    ifFalse?.Invoke();
            }
            finally
            {
                if (!held)
                    locker.ExitUpgradeableReadLock();
            }
        }
    }
}
