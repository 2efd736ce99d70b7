/*
 * Locks a device's directory for one request file type and returns an object handle, which
 * UnlockDeviceDirectory takes back.
 */
using System;
using System.Threading;
using ServerProtocol;

namespace RennoNo.UI.Module.Loading
{
	public interface IDirectoryLocker
	{
		object LockDeviceDirectory(int deviceNumber, RequestFileType fileType);
		object LockDeviceDirectory(int deviceNumber, RequestFileType fileType, TimeSpan delay, TimeSpan timeout, ManualResetEventSlim resetEvent);
		void UnlockDeviceDirectory(object locker);
	}
}
