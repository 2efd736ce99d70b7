/*
 * Captured task state; RestoreTask rebuilds an IFileLoadingTask from it with the given providers,
 * locker and old-data limits.
 */
using ServerProtocol.Universal;

namespace RennoNo.UI.Module.Loading.LoadingTask
{
	public interface IFileLoadingTaskSnapshot
	{
		int Priority { get; set; }

		IFileLoadingTask RestoreTask(
			ServerDeviceProvider serverDeviceProvider,
			IFileProvider fileProvider,
			ILoadedFileHandler loadedFileHandler,
			IDirectoryLocker directoryLocker,
			bool disallowDownloadOldData,
			int ageOfOldData);
	}
}
