/*
 * Events shared by single loading tasks and by the task provider: billing state, file progress,
 * loaded files, overall completion, two log message streams and receiving array changes.
 */
using System;
using ServerProtocol;

namespace RennoNo.UI.Module.Loading.LoadingTask
{
	public interface IFileLoadingNotifier
	{
		event EventHandler<BillingStateEventArgs> BillingStateReceived;
		event EventHandler<FileLoadingProgressEventArgs> FileLoadingProgress;
		event EventHandler<FileLoadedEventArgs> FileLoaded;
		event EventHandler LoadingCompleted;
		event EventHandler<MainLogMessageEventArgsBase> LogMessageAppeared;
		event EventHandler<MainLogMessageEventArgsBase> AutoGraphLogMessageAppeared;
		event EventHandler ReceivingArrayChanged;
	}
}
