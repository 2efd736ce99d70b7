/*
 * Loads photos taken within a fixed time window for a set of devices. PreparePhotoInfos sends the
 * photo loader one AutoGRAPH request per device id, spanning the stored start and end times.
 * Device directories are locked through the directory locker, and both calls pass the shared reset
 * event. No snapshot is produced.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using ServerProtocol.Structure;
using ServerProtocol.Universal.Requests;
using ServerProtocol.Universal;

#endregion

namespace RennoNo.UI.Module.Loading.LoadingTask
{
	public class PhotoLoadingPeriodTask : PhotoLoadingTaskBase
	{
		private readonly DateTime fromDateTime;
		private readonly DateTime toDateTime;

		public PhotoLoadingPeriodTask(IPhotoLoader photoLoader, IPhotoProvider photoProvider,
			IPhotoDirectoryLocker directoryLocker, IEnumerable<int> devices, DateTime fromDateTime,
			DateTime toDateTime, LoadingMode loadingMode)
			: base(photoLoader, photoProvider, directoryLocker, devices, loadingMode)
		{
			this.fromDateTime = fromDateTime;
			this.toDateTime = toDateTime;
		}

		protected override IEnumerable<PhotoInfo> PreparePhotoInfos()
		{
			// Both bounds are captured at construction, so every run of the task asks for the same
			// window.
			return PhotoLoader.GetPhotoList(Devices.Select(id => new PhotoRequest(id,
					ServerProtocol.Universal.Requests.PhotoSource.AutoGRAPH, fromDateTime, toDateTime)),
				ResetEvent);
		}

		protected override object LockDeviceDirectory(int serialNumber)
		{
			// The 120 ms and 30 minute spans and the reset event are passed on to the locker
			// unchanged.
			return DirectoryLocker.LockDeviceDirectory(serialNumber, TimeSpan.FromMilliseconds(120),
				TimeSpan.FromMinutes(30), ResetEvent);
		}

		protected override IFileLoadingTaskSnapshot GetTaskSnapshot()
		{
			return null;
		}
	}
}
