using System;

namespace RennoNo.UI.Module.Loading.LoadingTask
{
	/// <summary>
	/// Flag values, so Status may combine several states.
	/// </summary>
	[Flags]
	public enum FileLoadingTaskStatus
	{
		None = 0,
		Ready = 1,
		Running = 2,
		Paused = 4,
		Completed = 8,
		Canceled = 16,
		Failed = 32,
		/// <summary>
		/// Stopped is 8|16|32 = 56; test it with (Status &amp; Stopped) != 0, because plain
		/// equality misses single end states.
		/// </summary>
		Stopped = Canceled | Failed | Completed,
		/// <summary>A cancel was asked while the task was being controlled.</summary>
		CancelRequester = 64
	}
}
