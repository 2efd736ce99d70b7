/*
 * Loads files for a list of device requests that the caller has already built. It locks each
 * distinct device directory in ascending serial order and then fetches all the files in one loader
 * call, flattening the results into a single sequence.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using ServerProtocol.Structure;
using ServerProtocol.Universal;
using ServerProtocol.Universal.Requests;
using ServerProtocol.Universal.Version5;
using ServerProtocol;

#endregion

namespace RennoNo.UI.Module.Loading.LoadingTask
{
	public partial class SelectedFileLoadingTask : FileLoadingTask
	{
		private readonly List<DeviceFilesRequest> requests;
		private string name = "Выделенная загрузка";

		public override string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		public SelectedFileLoadingTask(RequestFileType fileType, IDataLoader dataLoader,
			List<DeviceFilesRequest> requests, IFileProvider fileProvider, ILoadedFileHandler loadedFileHandler,
			IDirectoryLocker directoryLocker)
			: base(fileProvider, loadedFileHandler, directoryLocker)
		{
			// A null list would fail inside Any rather than here.
			if(requests.Any() == false)
			{
				throw new ArgumentException("Должен быть выполнен хотя бы один запрос",
					nameof(requests));
			}

			FileType = fileType;
			DataLoader = dataLoader;
			this.requests = requests;
		}

		protected override void PrepareRequests()
		{
			// No transformation needed, requests are given ready
		}

		protected override IEnumerable<ServerProtocol.Structure.BinaryFile> LoadFilesNoAttemptsControl()
		{
			// Rebuilds each request from its serial number, password and file requests.
			List<DeviceFilesRequest> preparedRequests = requests.Select(r => new DeviceFilesRequest(r.
				SerialNumber, r.DevicePassword, r.FileRequests)).ToList();
			IEnumerable<BinaryFile[]> arrays = DataLoader.GetFiles(RequestType.Unknown, FileType,
				preparedRequests, ResetEvent);
			// Merges the per-request arrays into one flat file sequence.
			return arrays.SelectMany(f => f);
		}

		protected override void LockDeviceDirectories()
		{
			DebugLog.TraceMethodCall(false, string.Format(DebugLog.MethodCallFormat,
				GetType().Name + "." + nameof(LockDeviceDirectories)));

			// Counts distinct serials, so duplicate requests for one device are counted once.
			int count = requests.Select(r => r.SerialNumber).Distinct().Count();

			DeviceDataLoaderModule.Logger.Trace(string.Format("{0}. Locking {1} device directories",
				TaskId, count));

			OnLogMessageAppeared(new GettingExclusiveAccessLogMessageEventArgs(DataLoader.Host,
				LogFileType));

			int n = 0;

			// With serials 5, 3, 5, the loop visits 3, 5, 5. The second 5 is skipped because it is
			// already in Lockers, so n ends at 2.
			foreach(int deviceId in requests.Select(r => r.SerialNumber).
				OrderBy(id => id))
			{
				ThrowIfCancellationRequested();

				if(Lockers.ContainsKey(deviceId))
				{
					continue;
				}

				++n;

				object locker = DirectoryLocker.LockDeviceDirectory(deviceId, FileType,
					TimeSpan.FromMilliseconds(120), TimeSpan.FromMinutes(30),
					ResetEvent);

				// A null locker aborts with a TimeoutException, and any locks already taken stay
				// in Lockers.
				if(locker == null)
				{
					throw new TimeoutException("Не удалось заблокировать " +
						"каталог для записи файлов");
				}

				Lockers.Add(deviceId, locker);
			}

			DeviceDataLoaderModule.Logger.Trace(string.Format("{0}. Locked {1} device directories",
				TaskId, count));

			// Reports both the newly taken locks (n) and the total held, which also includes locks
			// taken before this call.
			OnLogMessageAppeared(new ExclusiveAccessObtainedLogMessageEventArgs(DataLoader.Host,
				LogFileType, n, Lockers.Count));
		}

		protected override IFileLoadingTaskSnapshot GetTaskSnapshot()
		{
			return new FilesRequestSnapshot(DataLoader.Host, FileType, requests);
		}
	}
}
