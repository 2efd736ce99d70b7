/*
 * A prioritized loading job. StartOrResume runs it, Pause and Cancel also have awaitable forms,
 * and GetSnapshot captures it for a later RestoreTask.
 */
using System;
using System.Threading.Tasks;

namespace RennoNo.UI.Module.Loading.LoadingTask
{
	public interface IFileLoadingTask : IFileLoadingNotifier, IDisposable
	{
		int Priority { get; set; }
		string Name { get; }

		bool WasError { get; }
		FileLoadingTaskStatus Status { get; }
		int RequestAttempts { get; set; }

		void StartOrResume();
		void Cancel();
		void Pause();

		Task CancelAsync();
		Task PauseAsync();

		IFileLoadingTaskSnapshot GetSnapshot();
		int[] GetReceivingArray();
	}
}
