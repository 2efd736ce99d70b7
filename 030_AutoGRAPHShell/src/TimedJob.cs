/*
 * Holds mutable state for an interval job: enabled, paused and outcome flags, retry count and last
 * elapsed time, plus a timeout and a local start time fixed at construction.
 */
using System;

internal sealed class TimedJob
{
	public bool IsEnabled;

	public DateTime StartedAt;

	public TimeSpan Interval;

	public readonly TimeSpan Timeout;

	public bool IsPaused;

	public TimeSpan? LastElapsed;

	public bool IsCompleted;

	public bool IsFaulted;

	public bool IsCanceled;

	public int RetryCount;

	public TimedJob(bool isEnabled, TimeSpan interval, TimeSpan timeout)
	{
		IsEnabled = isEnabled;
		StartedAt = DateTime.Now;
		Interval = interval;
		Timeout = timeout;
	}
}
