/*
 * Wraps BackgroundWorker so a work loop can poll for cancellation, sending a progress event on its
 * first check. StopWork cancels both the token and the worker, but only when
 * WorkerSupportsCancellation is set.
 */
using AutoGRAPHFinder.UI.Properties;
using DevExpress.XtraEditors;
using System.ComponentModel;
using System.Diagnostics;
using System.Threading;

internal class ProgressWorker : System.ComponentModel.BackgroundWorker
{
    private Stopwatch stopwatch;
    private int progressCount;
    private bool cancelRequested;
    private bool finished;
    internal object UserState;
    private bool firstReport = true;
    private CancellationTokenSource cts = new CancellationTokenSource();

    internal ProgressWorker()
    {
        WorkerReportsProgress = true;
    }

    internal bool IsFinished
    {
        get { return finished; }
    }

    internal int ProgressCount
    {
        get { return progressCount; }
    }

    internal CancellationToken CancelToken
    {
        get { return cts.Token; }
    }

    /// <summary>
    /// Once cancellation is seen, every later call returns true without rechecking. While the
    /// stopwatch shows fewer elapsed milliseconds than progressCount, it returns false; a null
    /// stopwatch skips that wait.
    /// </summary>
    internal bool ReportIfDue()
    {
        if ( cancelRequested )
        {
            return true;
        }
        if ( stopwatch != null && stopwatch.ElapsedMilliseconds < progressCount )
        {
            return false;
        }
        if ( firstReport )
        {
            firstReport = false;
            // -1 is sent once, on the first check that passes the time gate.
            ReportProgress(-1);
        }
        cancelRequested = CancellationPending;
        return CancellationPending;
    }

    internal void StopWork()
    {
        // CancelAsync throws InvalidOperationException when cancellation is unsupported, so
        // nothing happens then.
        if ( WorkerSupportsCancellation )
        {
            finished = true;
            cts.Cancel();
            CancelAsync();
        }
    }
}
