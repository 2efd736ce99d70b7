/*
 * Adds a polling wrapper around the abstract single-attempt lock, plus a helper that opens an
 * exclusive hidden lock file.
 */
using AGInterfaces;
using System;
using System.IO;
using System.Threading;

namespace RennoNo.UI.Module.Loading
{
    abstract class DirectoryLockerBase : RennoNo.UI.Module.Loading.IDirectoryLocker
    {
        protected const string LockFileExtension = ".lock";

        public abstract IAutoGRAPHShell Shell { get; set; }

        public abstract object LockDeviceDirectory(int deviceSerial, ServerProtocol.RequestFileType reqType);

        public abstract void UnlockDeviceDirectory(object lockObject);

		public virtual object LockDeviceDirectory(int deviceSerial, ServerProtocol.RequestFileType reqType, TimeSpan timeout, TimeSpan minSpan, ManualResetEventSlim cancel)
		{
			var cur = DateTime.Now;
			var first = true;
			while (true)
			{
				// The first pass only checks the event. Each later pass waits up to timeout on it,
				// which also serves as the retry delay, and throws once it is set.
				if (first ? cancel.IsSet : cancel.Wait(timeout))
					throw new OperationCanceledException();
				first = false;
				var obj = this.LockDeviceDirectory(deviceSerial, reqType);
				if (obj != null)
					return obj;
				// Stops when one more wait would reach minSpan. With timeout 1 s and minSpan 5 s,
				// failed attempts at about 0, 1, 2, 3 and 4 s give 1 to 5 s, so the fifth returns
				// null.
				if (DateTime.Now - cur + timeout >= minSpan)
					return null;
			}
		}

		protected static FileStream CreateLockFile(string path)
		{
			FileStream ret;
			try
			{
				ret = File.Open(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
			}
			catch (Exception)
			{
				// Any open failure, including the file being held elsewhere, yields null.
				return null;
			}

			try
			{
				// Hiding is best-effort; if it fails, the opened stream still holds the lock.
				HideFile(path);
			}
			catch (Exception)
			{ }
			return ret;
		}

		protected static void HideFile(string path)
		{
			var attribs = File.GetAttributes(path);
			if (!attribs.HasFlag(FileAttributes.Hidden))
				File.SetAttributes(path, attribs | FileAttributes.Hidden);
		}
	}
}
