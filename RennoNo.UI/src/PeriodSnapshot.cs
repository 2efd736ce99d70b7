/*
 * Keeps per-device requests for time periods, together with a LoadingMode, for one host.
 * RestoreTask finds the matching server kit, writes fresh device passwords into each period
 * request, and builds a FileLoadingPeriodTask from the mode, file type, data loader and the same
 * request list.
 */
using RennoNo.UI.Module;
using RennoNo.UI.Module.Loading;
using RennoNo.UI.Module.Loading.LoadingTask;
using ServerProtocol;
using ServerProtocol.Universal.Requests;
using System.Collections.Generic;
using System.Linq;

internal class PeriodSnapshot : RequestSnapshotBase
{
	private LoadingMode _loadingMode;
	private List<FilesRequestForPeriod> _filesRequestsForPeriods;

	public LoadingMode LoadingMode
	{
		get => _loadingMode;
		set => _loadingMode = value;
	}

	public List<FilesRequestForPeriod> PeriodRequests
	{
		get => _filesRequestsForPeriods;
		set => _filesRequestsForPeriods = value;
	}

	public PeriodSnapshot() { }

	public PeriodSnapshot(string serverHost, RequestFileType requestFileType, LoadingMode loadingMode, IEnumerable<FilesRequestForPeriod> filesRequestsForPeriods) : 
		base(serverHost, requestFileType)
	{
		LoadingMode = loadingMode;
		// Only the list is copied; the FilesRequestForPeriod objects are shared with the caller.
		PeriodRequests = new List<FilesRequestForPeriod>(filesRequestsForPeriods);
	}

	public override IFileLoadingTask RestoreTask(ServerDeviceProvider serverDeviceProvider, IFileProvider fileProvider, ILoadedFileHandler loadedFileHandler, IDirectoryLocker directoryLocker, bool deleteLoadedFiles, int maxAttempts)
	{
		var server = serverDeviceProvider.ServerKits.FirstOrDefault(i => i.Host == Host);
		if (server == null) return null;

		// Host is used here rather than server.Host; the two are equal because the kit was matched
		// on that value. Passwords are set in place on the stored requests before they reach the
		// task.
		foreach (var requestForPeriod in PeriodRequests)
			requestForPeriod.DevicePassword = serverDeviceProvider.GetDevicePassword(Host, requestForPeriod.DeviceSerialNumber);

		return new FileLoadingPeriodTask(LoadingMode, RequestFileType, server.GetDataLoader(), PeriodRequests, fileProvider, loadedFileHandler, directoryLocker);
	}
}
