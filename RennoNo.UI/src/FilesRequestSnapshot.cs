/*
 * Keeps explicit per-device file requests for one host and rebuilds a SelectedFileLoadingTask.
 * RestoreTask finds the matching server kit, refreshes each request's device password, and hands
 * the same request list to the task.
 */
using RennoNo.UI.Module;
using RennoNo.UI.Module.Loading;
using RennoNo.UI.Module.Loading.LoadingTask;
using ServerProtocol;
using ServerProtocol.Universal.Requests;
using System.Collections.Generic;
using System.Linq;

internal class FilesRequestSnapshot : RequestSnapshotBase
{
	private List<DeviceFilesRequest> _deviceFileRequests;

	public List<DeviceFilesRequest> Requests
	{
		get => _deviceFileRequests;
		set => _deviceFileRequests = value;
	}

	public FilesRequestSnapshot() { }

	public FilesRequestSnapshot(string serverHost, RequestFileType requestFileType, IEnumerable<DeviceFilesRequest> deviceFileRequests)
		: base(serverHost, requestFileType)
	{
		// Copies the caller's requests into a new list, but the request objects themselves are
		// shared.
		Requests = new List<DeviceFilesRequest>(deviceFileRequests);
	}

	public override IFileLoadingTask RestoreTask(ServerDeviceProvider serverDeviceProvider, IFileProvider fileProvider, ILoadedFileHandler loadedFileHandler, IDirectoryLocker directoryLocker, bool deleteLoadedFiles, int maxAttempts)
	{
		var server = serverDeviceProvider.ServerKits.FirstOrDefault(i => i.Host == Host);
		// An unknown host gives null, and no passwords are touched.
		if (server == null) return null;

		var host = server.Host;

		// Passwords are written into the stored request objects in place, so this snapshot's
		// requests are changed by restoring.
		foreach (var requestFile in Requests)
			requestFile.DevicePassword = serverDeviceProvider.GetDevicePassword(host, requestFile.SerialNumber);

		return new SelectedFileLoadingTask(RequestFileType, server.GetDataLoader(), Requests, fileProvider, loadedFileHandler, directoryLocker);
	}
}
