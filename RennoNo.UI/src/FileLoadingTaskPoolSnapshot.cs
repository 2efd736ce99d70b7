/*
 * Rebuilds a pool of file loading tasks from saved child snapshots. RestoreTask restores each
 * child with the same arguments, keeps only the children that come back non-null, and wraps them
 * in a FileLoadingTaskPool. The pool takes the saved concurrency limit, priority and name.
 */
using RennoNo.UI.Module;
using RennoNo.UI.Module.Loading;
using RennoNo.UI.Module.Loading.LoadingTask;
using System.Collections.Generic;
using System.Linq;

internal class FileLoadingTaskPoolSnapshot : FileLoadingTaskSnapshotBase
{
	private string _name;
	private int _maxParallelTasks;
	private List<IFileLoadingTaskSnapshot> _childTaskSnapShots;

	public string Name
	{
		get => _name;
		set => _name = value;
	}

	public int ConcurrencyLimit
	{
		get => _maxParallelTasks;
		set => _maxParallelTasks = value;
	}

	public List<IFileLoadingTaskSnapshot> Tasks
	{
		get => _childTaskSnapShots;
		set => _childTaskSnapShots = value;
	}

	public FileLoadingTaskPoolSnapshot() { }

	public FileLoadingTaskPoolSnapshot(int priority, string name, int maxParallelTasks, IEnumerable<IFileLoadingTaskSnapshot> childTaskSnapShots)
	{
		Priority = priority;
		Name = name;
		ConcurrencyLimit = maxParallelTasks;
		// Copies the children so the snapshot keeps its own list.
		Tasks = new List<IFileLoadingTaskSnapshot>(childTaskSnapShots);
	}

	public override IFileLoadingTask RestoreTask(ServerDeviceProvider serverDeviceProvider, IFileProvider fileProvider, ILoadedFileHandler loadedFileHandler, IDirectoryLocker directoryLocker, bool deleteLoadedFiles, int maxAttempts)
	{
		// An empty child list gives null instead of an empty pool.
		if (!Tasks.Any()) return null;

		var restoredTasks = new List<IFileLoadingTask>();
		foreach (var childTaskSnapShot in Tasks)
		{
			// Null entries are skipped, and so are children whose restore returns null. For
			// example, three children where one host has vanished give a pool of two tasks.
			if(childTaskSnapShot == null) continue;

			var restoredTask = childTaskSnapShot.RestoreTask(serverDeviceProvider, fileProvider, loadedFileHandler, directoryLocker, deleteLoadedFiles, maxAttempts);
			if (restoredTask != null) restoredTasks.Add(restoredTask);
		}

		// If every child was dropped, the pool itself is not created.
		if (!restoredTasks.Any()) return null;

		return new FileLoadingTaskPool(ConcurrencyLimit, restoredTasks) { Priority = Priority, Name = Name, };
	}
}
