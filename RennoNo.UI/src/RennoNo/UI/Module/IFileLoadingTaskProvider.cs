/*
 * Keeps file loading tasks as a bindable, typed list that also raises the loading notifier events.
 * Tasks enter through Add and Cancel takes a single task. GetTasksSnapshots returns snapshots that
 * the snapshot interface can rebuild into tasks.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using RennoNo.UI.Module.Loading.LoadingTask;

namespace RennoNo.UI.Module
{
	public interface IFileLoadingTaskProvider : IBindingList, ITypedList, IDisposable, IFileLoadingNotifier
	{
		int RequestAttempts { get; set; }
		bool IsUserTaskRunning { get; }
		event EventHandler NextTaskStarting;
		event EventHandler<RequestRestoreTaskEventArgs> RequestRestoreTask;
		int Add(IFileLoadingTask task);
		void Cancel(IFileLoadingTask task);
		List<IFileLoadingTaskSnapshot> GetTasksSnapshots();
		int[] GetReceivingArray();
	}
}
