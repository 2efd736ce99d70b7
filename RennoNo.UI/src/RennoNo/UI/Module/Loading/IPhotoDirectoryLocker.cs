/*
 * Like IDirectoryLocker but per device only, with no file type; handles return to
 * UnlockDeviceDirectory.
 */
using System;
using System.Threading;

namespace RennoNo.UI.Module.Loading
{
	public interface IPhotoDirectoryLocker
	{
		object LockDeviceDirectory(int deviceNumber);
		object LockDeviceDirectory(int deviceNumber, TimeSpan delay, TimeSpan timeout, ManualResetEventSlim resetEvent);
		void UnlockDeviceDirectory(object locker);
	}
}
