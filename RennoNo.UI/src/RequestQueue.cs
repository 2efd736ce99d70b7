/*
 * Runs queued requests one at a time on a dedicated long-running task started by the constructor.
 * Add stores a requester and its argument under a lock and releases one semaphore permit. The
 * worker waits for a permit and for the idle gate, dequeues one pair, calls the requester through
 * Shell.InvokeMethod and raises RequestProcessed with the argument and result. Dispose cancels the
 * token, which ends the worker loop, and Shell must be set before then because logging and
 * invocation go through it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using AGInterfaces;

using RennoNo.UI.Module;

using NLog;

internal class RequestQueue : ICredentialsRequester, IDisposable {
    private CancellationTokenSource _ctsThreadPool = new CancellationTokenSource();
    private readonly object        _execLock       = new object();
    private readonly Queue<Tuple<IRequester, object>> _reqQueue = new Queue<Tuple<IRequester, object>>();
    private readonly ManualResetEventSlim              _waitForIdle = new ManualResetEventSlim(false);
    private readonly SemaphoreSlim                     _waitForReq  = new SemaphoreSlim(0);
    private          Task                              _reqTask;

    public IAutoGRAPHShell Shell { get; set; }

    /// <inheritdoc />
    public event EventHandler<RequestProcessedEventArgs> RequestProcessed;

    /// <inheritdoc />
    public bool IsActive {
        // The worker only proceeds while this gate is set, so setting IsActive to false pauses
        // processing and leaves added requests queued.
        get { return _waitForIdle.IsSet;}
        set {
            if (value) {
                _waitForIdle.Set();
            } else {
                _waitForIdle.Reset();
            }
        }
    }

    public RequestQueue() {
        _reqTask = Task.Factory.StartNew(ExecuteRequests, TaskCreationOptions.LongRunning);
    }

    #region Implementation of ICredentialsRequester

    /// <inheritdoc />
    public void Add(IRequester sender, object obj) {
        if (sender == null) {
            throw new ArgumentNullException(nameof(sender));
        }

        if (obj == null) {
            throw new ArgumentNullException(nameof(obj));
        }

        lock (_execLock) {
            _reqQueue.Enqueue(new Tuple<IRequester, object>(sender, obj));
        }
        _waitForReq.Release();
    }

    /// <inheritdoc />
    public void Clear() {
        lock (_execLock) {
            _reqQueue.Clear();
            // Draining permits under the lock keeps the semaphore count in step with the emptied
            // queue, so the worker does not wake for removed items.
            while (_waitForReq.CurrentCount > 0) {
                _waitForReq.Wait(0);
            }
        }
    }

    #endregion

    private void ExecuteRequests() {
        Tuple<IRequester, object> reqTuple = null;

        var ct = _ctsThreadPool.Token;
        try {
            while (true) {
                // A permit is taken before the gate is checked, so a paused worker already holds
                // one permit while it waits.
                _waitForReq.Wait(ct);
                _waitForIdle.Wait(ct);

                ct.ThrowIfCancellationRequested();

                lock (_execLock) {
                    if (_reqQueue.Any()) {
                        reqTuple = _reqQueue.Dequeue();
                    }
                }

                // The queue can be empty here after a Clear, so the loop just waits again.
                if (reqTuple == null) continue;

                try {
                    ProcessRequest(reqTuple.Item1, reqTuple.Item2);
                } catch (Exception ex) {
                    // A failing request is logged and skipped, and no RequestProcessed event is
                    // raised for it.
                    Shell.Logger.LogDebug($"Request failed: {ex}");
                }
                reqTuple = null;
            }
        } catch (OperationCanceledException) {
            Shell.Logger.LogDebug("DataService task cancelled.");
        } finally {
            // The worker disposes the wait handles itself on exit, after cancellation or any other
            // exception.
            _waitForReq.Dispose();
            _waitForIdle.Dispose();
        }
        
    }

    private void ProcessRequest(IRequester sender, object obj) {
        var result = Shell.InvokeMethod(new Func<object>(() => { return sender.Request(obj); }));
        OnRequestProcessed(new RequestProcessedEventArgs(obj, result));
    }

    protected virtual void OnRequestProcessed(RequestProcessedEventArgs e) {
        if (RequestProcessed == null) return;

        RequestProcessed(this, e);
    }

    #region Implementation of IDisposable

    protected bool IsDisposed;

    /// <inheritdoc />
    public void Dispose() {
        Dispose(true);
        GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing) {
        if (IsDisposed) return;

        if (disposing) {
            Shell.Logger.LogDebug($"Disposing {nameof(RequestQueue)}.");

            // This only signals cancellation and does not wait for the worker task to finish.
            _ctsThreadPool.Cancel();

            Shell.Logger.LogDebug($"{nameof(RequestQueue)} disposed.");
        }

        IsDisposed = true;
    }

    #endregion
}
