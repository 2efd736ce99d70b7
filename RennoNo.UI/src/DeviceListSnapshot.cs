/*
 * Keeps a server host, request file type and device serial numbers, and rebuilds them into a
 * FileLoadingToEndTask. RestoreTask finds the server kit whose Host matches, then builds one
 * device object per serial number before creating the task.
 */
using RennoNo.UI.Module;
using RennoNo.UI.Module.Loading;
using RennoNo.UI.Module.Loading.LoadingTask;
using ServerProtocol;
using ServerProtocol.Structure;
using ServerProtocol.Structure.Version3;
using System.Collections.Generic;
using System.Linq;

internal class DeviceListSnapshot : RequestSnapshotBase
{
	private List<int> _deviceSerialNumbers;

	public List<int> SerialNumbers
	{
		get => _deviceSerialNumbers;
		set => _deviceSerialNumbers = value;
	}

	public DeviceListSnapshot() { }

	public DeviceListSnapshot(string serverHost, RequestFileType requestFileType, IEnumerable<int> deviceSerialNumbers) : base(serverHost, requestFileType)
	{
		// ToList copies the sequence, so later changes to the caller's collection do not reach
		// this snapshot.
		SerialNumbers = deviceSerialNumbers.ToList();
	}

	public override IFileLoadingTask RestoreTask(ServerDeviceProvider serverDeviceProvider, IFileProvider fileProvider, ILoadedFileHandler loadedFileHandler, IDirectoryLocker directoryLocker, bool deleteLoadedFiles, int maxAttempts)
	{
		var server = serverDeviceProvider.ServerKits.FirstOrDefault(i => i.Host == Host);
		// A host that is no longer among the server kits yields no task, and callers must accept
		// null.
		if (server == null) return null;

		var devices = new List<Device>();

		// Server3 kits get DeviceV3 objects carrying the password looked up per serial number; any
		// other server type gets plain Device objects with only the number.
		if (server.Server.Type == ServerType.Server3)
		    devices.AddRange(SerialNumbers.Select(i => new { i, password = server.GetDevicePassword(i) }).Select(e => new DeviceV3(e.i, e.password)));
        else
			devices.AddRange(SerialNumbers.Select(number => new Device(number)));

		return new FileLoadingToEndTask(RequestFileType, server.GetDataLoader(), devices, deleteLoadedFiles, maxAttempts, fileProvider, loadedFileHandler, directoryLocker);
	}
}
