/*
 * Provides the same polling and lock-file helpers as the request-typed base, for locks keyed only
 * by device serial.
 */
using AGInterfaces;
using System;
using System.IO;
using System.Threading;

namespace RennoNo.UI.Module.Loading
{
    abstract class PhotoDirectoryLockerBase : RennoNo.UI.Module.Loading.IPhotoDirectoryLocker
	{
		protected const string LockFileExtension = ".lock";

		public abstract IAutoGRAPHShell Shell { get; set; }

		public abstract object LockDeviceDirectory(int deviceSerial);

		public abstract void UnlockDeviceDirectory(object lockObject);

		public virtual object LockDeviceDirectory(int deviceSerial, TimeSpan timeout, TimeSpan minSpan, ManualResetEventSlim cancel)
		{
			var cur = DateTime.Now;
			var first = true;
			while (true)
			{
				// Only the first pass checks cancel without waiting. Later passes wait up to
				// timeout on it as the retry delay and throw if it is set.
				if (first ? cancel.IsSet : cancel.Wait(timeout))
					throw new OperationCanceledException();
				first = false;
				var obj = this.LockDeviceDirectory(deviceSerial);
				if (obj != null)
					return obj;
				// Gives up once elapsed time plus one more timeout reaches minSpan, returning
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
				// Exclusive share mode makes this fail while another handle holds the file, and
				// the failure becomes null.
				ret = File.Open(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.None);
			}
			catch (Exception)
			{
				return null;
			}

			try
			{
				// Errors from hiding are swallowed; the returned stream still holds the lock.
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
