/*
 * Runs a background job whose loop polls for cancellation; StartWork stores a delay and starts a
 * stopwatch, and PollCancellation ignores cancellation until that delay elapses, then sends one
 * progress report of -1 once past 100 ms.
 */
using System.ComponentModel;
using System.Diagnostics;

internal class ProgressWorker : BackgroundWorker
{
    private const int ProgressThresholdMs = 100;

    private Stopwatch stopwatch;

    private int reportDelay;

    private bool cancelled;

    private bool cancelRequested;

    private bool progressPending = true;

    internal object JobContext;

    internal ProgressWorker()
    {
        base.WorkerReportsProgress = true;
    }

    internal bool CancellationRequested
    {
        get
        {
            return cancelRequested;
        }
    }

    internal int ReportDelay
    {
        get
        {
            return reportDelay;
        }
    }

    internal void StartWork(object argument, int delay)
    {
        reportDelay = delay;
        stopwatch = Stopwatch.StartNew();
        RunWorkerAsync(argument);
    }

    internal bool PollCancellation()
    {
        if (cancelled)
            return true;
        Stopwatch watch = stopwatch;
        // Before StartWork the stopwatch is null, so elapsed time counts as maximal and the delay
        // check passes.
        long num = watch != null ? watch.ElapsedMilliseconds : long.MaxValue;
        if (num < reportDelay)
            return false;
        if (progressPending && num > ProgressThresholdMs)
        {
            progressPending = false;
            ReportProgress(-1);
        }
        // Latched so later polls return true immediately.
        cancelled = base.CancellationPending;
        return base.CancellationPending;
    }

    internal void RequestCancel()
    {
        // Does nothing unless cancellation support was enabled elsewhere; the constructor only
        // enables progress reporting.
        if (base.WorkerSupportsCancellation)
        {
            cancelRequested = true;
            CancelAsync();
        }
    }
}
