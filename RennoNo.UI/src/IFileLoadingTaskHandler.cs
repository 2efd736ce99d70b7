/*
 * Declares how to read an integer state and progress for a file loading task, and how to capture
 * or restore task snapshots as lists.
 */
using System.Collections.Generic;
using RennoNo.UI.Module.Loading.LoadingTask;

internal interface IFileLoadingTaskHandler
{
    int GetTaskState(IFileLoadingTask loader);

    int GetTaskProgress(IFileLoadingTask loader, int value);
}

internal interface ISnapshotProvider
{
    void RestoreSnapshots(List<IFileLoadingTaskSnapshot> loaders);

    List<IFileLoadingTaskSnapshot> CaptureSnapshots();
}
