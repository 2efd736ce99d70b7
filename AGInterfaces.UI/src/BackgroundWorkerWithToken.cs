/*
 * A background worker that can be placed in the designer and mirrors BackgroundWorker, but exposes
 * a CancellationToken for cancelling. RunWorkerAsync marks the worker busy, makes a token source,
 * captures the caller's synchronization context in an AsyncOperation and runs DoWork on a pool
 * thread. The result, an exception or the handler's Cancel flag is then posted back, so
 * RunWorkerCompleted runs on that context, and IsBusy clears just before it. Handlers are stored
 * in the component's Events list under three static keys.
 */
using System;
using System.ComponentModel;
using System.Threading;

namespace AGInterfaces.UI;

[ToolboxItem(true)]
public class BackgroundWorkerWithToken : Component
{
   private CancellationTokenSource _cancellationTokenSource;
   private bool canCancelWorker;
   private bool workerReportsProgress;
   private bool isRunning;
   private AsyncOperation asyncOperation;
   private readonly WorkerThreadStartDelegate threadStart;
   private readonly SendOrPostCallback operationCompleted;
   private readonly SendOrPostCallback progressReporter;

   /// <summary>
   /// Before any run with a DoWork handler there is no source, and this returns
   /// CancellationToken.None, which never cancels.
   /// </summary>
   [Browsable(false)]
   public CancellationToken CancellationToken =>
       _cancellationTokenSource == null
           ? CancellationToken.None
           : _cancellationTokenSource.Token;

   protected virtual void OnDoWork(DoWorkEventArgs e)
   {
       if (Events[doWorkKey] is DoWorkEventHandler handler)
       {
           handler(this, e);
       }
   }

   /// <summary>
   /// Only cancels the token: the run ends early only if DoWork watches it, and RunWorkerCompleted
   /// reports cancelled only when the handler set e.Cancel.
   /// </summary>
   public void CancelAsync()
   {
       if (!WorkerSupportsCancellation)
           throw new InvalidOperationException();
       _cancellationTokenSource?.Cancel();
   }

   protected override void Dispose(bool disposing)
   {
       base.Dispose(disposing);
       _cancellationTokenSource?.Dispose();
   }

   public BackgroundWorkerWithToken()
   {
       threadStart = WorkerThreadStart;
       operationCompleted = AsyncOperationCompleted;
       progressReporter = ProgressReporter;
   }

   private void AsyncOperationCompleted(object arg)
   {
       isRunning = false;
       OnRunWorkerCompleted((RunWorkerCompletedEventArgs)arg);
   }

   public event DoWorkEventHandler DoWork
   {
       add => Events.AddHandler(doWorkKey, value);
       remove => Events.RemoveHandler(doWorkKey, value);
   }

   [Browsable(false)]
   public bool IsBusy => isRunning;

   protected virtual void OnRunWorkerCompleted(RunWorkerCompletedEventArgs e)
   {
       if (Events[runWorkerCompletedKey] is RunWorkerCompletedEventHandler handler)
       {
           handler(this, e);
       }
   }

   protected virtual void OnProgressChanged(ProgressChangedEventArgs e)
   {
       if (Events[progressChangedKey] is ProgressChangedEventHandler handler)
       {
           handler(this, e);
       }
   }

   public event ProgressChangedEventHandler ProgressChanged
   {
       add => Events.AddHandler(progressChangedKey, value);
       remove => Events.RemoveHandler(progressChangedKey, value);
   }

   private void ProgressReporter(object arg)
   {
       OnProgressChanged((ProgressChangedEventArgs)arg);
   }

   public void ReportProgress(int percentProgress)
   {
       ReportProgress(percentProgress, null);
   }

   public void ReportProgress(int percentProgress, object userState)
   {
       if (!WorkerReportsProgress)
           throw new InvalidOperationException();

       var e = new ProgressChangedEventArgs(percentProgress, userState);
       // Before any run there is no AsyncOperation, so the handler runs at once on the calling
       // thread; otherwise it is posted to the captured context.
       if (asyncOperation != null)
           asyncOperation.Post(progressReporter, e);
       else
           progressReporter(e);
   }

   public void RunWorkerAsync()
   {
       RunWorkerAsync(null);
   }

   public void RunWorkerAsync(object argument)
   {
       // A second start while busy throws; isRunning is cleared only in the completion callback on
       // the captured context.
       if (isRunning)
           throw new InvalidOperationException();

       isRunning = true;
       // Each run gets a fresh source, made before its thread starts, so a cancel from an earlier run does not carry
       // over and a cancel made before DoWork begins is not lost. No source is made when DoWork has no handler.
       if (Events[doWorkKey] is DoWorkEventHandler)
       {
           _cancellationTokenSource?.Dispose();
           _cancellationTokenSource = new CancellationTokenSource();
       }
       // CreateOperation captures the current SynchronizationContext, so starting from the UI
       // thread makes progress and completion run there.
       asyncOperation = AsyncOperationManager.CreateOperation(null);
       threadStart.BeginInvoke(argument, null, null);
   }

   public event RunWorkerCompletedEventHandler RunWorkerCompleted
   {
       add => Events.AddHandler(runWorkerCompletedKey, value); 
       remove => Events.RemoveHandler(runWorkerCompletedKey, value);
   }

   [DefaultValue(false)]
   public bool WorkerReportsProgress
   {
       get => workerReportsProgress;
       set => workerReportsProgress = value;
   }

   [DefaultValue(false)]
   public bool WorkerSupportsCancellation
   {
       get => canCancelWorker;
       set => canCancelWorker = value;
   }

   private void WorkerThreadStart(object argument)
   {
       object result = null;
       Exception ex = null;
       var cancelled = false;


       try
       {
           var workerEvent = new DoWorkEventArgs(argument);
           OnDoWork(workerEvent);
           // The completion arguments carry either the result, or cancelled with no result, or the
           // thrown exception; an exception skips both of the first two.
           if (workerEvent.Cancel)
               cancelled = true;
           else
               result = workerEvent.Result;
       }
       catch (Exception exception)
       {
           ex = exception;
       }

       var e = new RunWorkerCompletedEventArgs(result, ex, cancelled);
       // This also ends the AsyncOperation, after which it accepts no more posts.
       asyncOperation.PostOperationCompleted(operationCompleted, e);
   }

   /// <summary>
   /// Static keys shared by all instances; each instance keeps its own handlers in its Events list.
   /// </summary>
   private static readonly object doWorkKey = new();
   private static readonly object runWorkerCompletedKey = new();
   private static readonly object progressChangedKey = new();
   private delegate void WorkerThreadStartDelegate(object argument);
}
