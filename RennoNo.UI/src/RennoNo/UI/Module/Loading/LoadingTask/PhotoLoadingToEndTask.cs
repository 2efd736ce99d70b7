/*
 * Loads recent photos for a set of devices, from a past midnight up to the current UTC time. It
 * always uses the Delta loading mode and produces no snapshot.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using RennoNo.UI.Module.Form.Settings;
using ServerProtocol.Universal;
using DevExpress.XtraEditors;
using ServerProtocol.Universal.Requests;

#endregion

namespace RennoNo.UI.Module.Loading.LoadingTask
{
	public class PhotoLoadingToEndTask : PhotoLoadingTaskBase
	{
		private readonly bool disallowDownloadOldData;
		private readonly int ageOfOldData;

		/// <summary>
		/// The loading mode is fixed to Delta, and the two settings only change how far back the
		/// window reaches.
		/// </summary>
		public PhotoLoadingToEndTask(IPhotoLoader photoLoader, IPhotoProvider photoProvider,
			IPhotoDirectoryLocker directoryLocker, IEnumerable<int> devices, bool disallowDownloadOldData,
			int ageOfOldData)
			: base(photoLoader, photoProvider, directoryLocker, devices, LoadingMode.Delta)
		{
			this.disallowDownloadOldData = disallowDownloadOldData;
			this.ageOfOldData = ageOfOldData;
		}

		protected override IEnumerable<PhotoInfo> PreparePhotoInfos()
		{
			// The offset is counted in weeks. With disallowDownloadOldData true and ageOfOldData
			// 3, the window starts 21 days before today's UTC midnight. With it false, the window
			// starts 14 days back.
			DateTime leftDate = DateTime.UtcNow.Date.AddDays(-7 * (disallowDownloadOldData ? ageOfOldData : 2));
			// The end is taken when the task prepares its list, not when it is built.
			DateTime rightDate = DateTime.UtcNow;
			return PhotoLoader.GetPhotoList(Devices.Select(id => new PhotoRequest(id,
					ServerProtocol.Universal.Requests.PhotoSource.AutoGRAPH, leftDate, rightDate)),
				ResetEvent);
		}

		protected override IFileLoadingTaskSnapshot GetTaskSnapshot()
		{
			return null;
		}
	}
}
