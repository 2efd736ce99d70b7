using RennoNo.UI.Module;
using RennoNo.UI.Module.Loading;
using RennoNo.UI.Module.Loading.LoadingTask;
using System.Runtime.Serialization;

internal abstract class FileLoadingTaskSnapshotBase : IFileLoadingTaskSnapshot
{
	private int _priority;

	[DataMember]
	public int Priority
	{
		get => _priority;

		set => _priority = value;
	}

	/// <summary>
	/// Abstract base for saved file loading tasks. It holds a Priority, marked as a data member,
	/// and leaves RestoreTask to subclasses to rebuild a live task.
	/// </summary>
	public abstract IFileLoadingTask RestoreTask(ServerDeviceProvider serverDeviceProvider, IFileProvider fileProvider, ILoadedFileHandler loadedFileHandler, IDirectoryLocker directoryLocker, bool deleteLoadedFiles, int maxAttempts);
}
