/*
 * Holds the shared control logic for a file-loading task that can be started, paused and
 * cancelled. Each public control call takes a lock on ControlLocker, calls the matching abstract
 * hook that a subclass supplies, and then updates Status, which raises PropertyChanged. Subclasses
 * report their work through the protected On... raisers, which forward it to the public events.
 * GetSnapshot reads state under the same lock. After Dispose, start and pause calls throw
 * ObjectDisposedException.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using JetBrains.Annotations;
using ServerProtocol;

namespace RennoNo.UI.Module.Loading.LoadingTask
{
  public abstract partial class FileLoadingTaskBase : IFileLoadingTask
  {
    /// <summary>
    /// Generated once in the constructor and exposed read-only through Id, so it stays fixed for
    /// the task's lifetime.
    /// </summary>
    [NotNull] private readonly string id;

    #region Constructors and Destructors

    protected FileLoadingTaskBase()
    {
      this.id = Guid.NewGuid().ToString(StringLookup.cud(27900));

      // A new task begins Ready, the status from which StartOrResume calls StartReadyToRunTask.
      this.Status = FileLoadingTaskStatus.Ready;
    }

    #endregion

    #region Public Methods and Operators

    public void StartOrResume()
    {
      // Passes true, so public callers can start or resume a task even when its Cancelled flag is
      // set.
      this.StartOrResume(true);
    }

    protected void StartOrResume(bool ignoreCancelled)
    {
      DebugLog.Write(true, this.GetType().Name + StringLookup.cud(27898));

      this.ThrowIfDisposed();

      // Only the protected overload, called with ignoreCancelled false, returns early here.
      // Cancelled is set only when a Ready task is cancelled.
      if ((!ignoreCancelled) && this.Cancelled)
      {
        return;
      }

      lock (this.ControlLocker)
      {
        switch (this.Status)
        {
          // Status is assigned after the hook returns, so if a hook throws, the status keeps its
          // previous value. Statuses without a matching case are ignored.
          case FileLoadingTaskStatus.Ready:
            this.StartReadyToRunTask();
            this.Status = FileLoadingTaskStatus.Running;
            break;
          case FileLoadingTaskStatus.Paused:
            this.ResumePausedTask();
            this.Status = FileLoadingTaskStatus.Running;
            break;
          case FileLoadingTaskStatus.Ready | FileLoadingTaskStatus.Running:
            Task.Factory.StartNew(this.OnLoadingCompleted);
            break;
        }
      }
    }

    public void Cancel()
    {
      // Unlike Pause and StartOrResume, this returns silently on a disposed task instead of
      // throwing.
      if ((this.Status & FileLoadingTaskStatus.CancelRequester) != 0 || this.Disposed)
      {
        return;
      }

      DebugLog.Write(true, this.GetType().Name + StringLookup.cud(27853));

      if (this.Cancelled)
      {
        return;
      }

      lock (this.ControlLocker)
      {
        // Only a Ready task sets Cancelled. Cancelling a Running or Paused task sets Status to
        // Canceled but leaves Cancelled false.
        if (this.Status == FileLoadingTaskStatus.Ready)
        {
          this.CancelReadyTask();
          this.Cancelled = true;
        }
        else
        {
          this.CancelRunningOrPausedTask();
        }

        this.Status = FileLoadingTaskStatus.Canceled;
      }
    }

    public void Pause()
    {
      DebugLog.Write(true, this.GetType().Name + StringLookup.cud(27861));

      this.ThrowIfDisposed();

      if (this.Cancelled)
      {
        return;
      }

      lock (this.ControlLocker)
      {
        // Only a Running task is paused. Any other status leaves the task unchanged, with no
        // error.
        if (this.Status == FileLoadingTaskStatus.Running)
        {
          this.PauseRunningTask();
          this.Status = FileLoadingTaskStatus.Paused;
        }
      }
    }

    public Task CancelAsync()
    {
      DebugLog.Write(true, this.GetType().Name + StringLookup.cud(27868));

      // Runs Cancel on the default scheduler. The returned Task completes only after Cancel has
      // finished, including any wait on ControlLocker.
      return Task.Factory.StartNew(this.Cancel);
    }

    public Task PauseAsync()
    {
      DebugLog.Write(true, this.GetType().Name + StringLookup.cud(27681));

      // An ObjectDisposedException from Pause is captured in the returned Task rather than thrown
      // to the caller.
      return Task.Factory.StartNew(this.Pause);
    }

    public event EventHandler<BillingStateEventArgs> BillingStateReceived;

    public event EventHandler<FileLoadingProgressEventArgs> FileLoadingProgress;

    public event EventHandler<FileLoadedEventArgs> FileLoaded;

    public event EventHandler LoadingCompleted;

    public event EventHandler<MainLogMessageEventArgsBase> LogMessageAppeared;

    public event EventHandler<MainLogMessageEventArgsBase> AutoGraphLogMessageAppeared;

    public event PropertyChangedEventHandler PropertyChanged;

    public string Id => this.id;

    public int Priority 
    { 
      get { return this.priority; }
      set
      {
        // Equal values are skipped, so PropertyChanged fires only on a real change.
        if (this.Priority == value)
        {
          return;
        }

        this.priority = value;
        this.OnPropertyChanged(StringLookup.cud(27827));
      }
    }

    public FileLoadingTaskStatus Status 
    {
      get { return this.status; }
      protected set
      {
        if (this.status == value)
        {
          return;
        }

        this.status = value;
        this.OnPropertyChanged(StringLookup.cud(27832));
      }
    }

    public int RequestAttempts 
    { 
      get { return this.requestAttempts; }
      set
      {
        // Attempts cannot change while the task is Running or Paused.
        if ((this.Status & (FileLoadingTaskStatus.Running | FileLoadingTaskStatus.Paused)) != 0)
        {
          throw new InvalidOperationException(StringLookup.cud(27779) + Status);
        }

        // Values below one become one, e.g. 0 or -5 become 1, while 3 stays 3. PropertyChanged is
        // raised even when the value is unchanged.
        this.requestAttempts = value > 0 ? value : 1;
        this.OnPropertyChanged(StringLookup.cud(27884));
      }
    }

    #endregion

    #region Public Events

    public event EventHandler ReceivingArrayChanged;

    #endregion

    #region Properties

    /// <summary>
    /// Set to true only inside Cancel, for a task that was Ready. Nothing in this class resets it.
    /// </summary>
    protected bool Cancelled { get; private set; }

    #endregion

    #region Fields

    /// <summary>
    /// Serializes status transitions and GetSnapshot, so a subclass hook and the Status update
    /// after it are not interleaved with another control call.
    /// </summary>
    protected readonly object ControlLocker = new object();

    private FileLoadingTaskStatus status;

    private int requestAttempts;

    private int priority;

    #endregion

    #region Public Abstract Properties

    [NotNull]
    public abstract string Name { get; set; }

    public abstract bool WasError { get; }

    #endregion

    #region Public Abstract Methods

    public abstract int[] GetReceivingArray();

    #endregion

    #region Methods

    protected abstract void StartReadyToRunTask();

    protected abstract void ResumePausedTask();

    protected abstract void CancelRunningOrPausedTask();

    protected abstract void CancelReadyTask();

    protected abstract void PauseRunningTask();

    protected abstract IFileLoadingTaskSnapshot GetTaskSnapshot();

    [NotifyPropertyChangedInvocator]
    protected virtual void OnPropertyChanged(string propertyName)
    {
      // Each raiser passes this task as sender and does nothing when no handler is attached.
      if ((this.PropertyChanged == null) != true)
      {
        this.PropertyChanged.Invoke(this, new PropertyChangedEventArgs(propertyName));
      }
    }

    protected virtual void OnBillingStateReceived([NotNull] BillingStateEventArgs e)
    {
      if ((this.BillingStateReceived == null) != true)
      {
        this.BillingStateReceived.Invoke(this, e);
      }
    }

    protected virtual void OnFileLoadingProgress(FileLoadingProgressEventArgs e)
    {
      if ((this.FileLoadingProgress == null) != true)
      {
        this.FileLoadingProgress.Invoke(this, e);
      }
    }

    protected virtual void OnFileLoaded(FileLoadedEventArgs e)
    {
      if ((this.FileLoaded == null) != true)
      {
        this.FileLoaded.Invoke(this, e);
      }
    }

    protected virtual void OnLoadingCompleted()
    {
      if ((this.LoadingCompleted == null) != true)
      {
        this.LoadingCompleted.Invoke(this, EventArgs.Empty);
      }
    }

    protected virtual void OnLogMessageAppeared(MainLogMessageEventArgsBase e)
    {
      if ((this.LogMessageAppeared == null) != true)
      {
        this.LogMessageAppeared.Invoke(this, e);
      }
    }

    protected virtual void OnAutoGraphLogMessageAppeared(MainLogMessageEventArgsBase e)
    {
      if ((this.AutoGraphLogMessageAppeared == null) != true)
      {
        this.AutoGraphLogMessageAppeared.Invoke(this, e);
      }
    }

    protected virtual void OnReceivingArrayChanged()
    {
      if ((this.ReceivingArrayChanged == null) != true)
      {
        this.ReceivingArrayChanged.Invoke(this, EventArgs.Empty);
      }
    }

    public IFileLoadingTaskSnapshot GetSnapshot()
    {
      lock (this.ControlLocker)
      {
        // A task whose status carries the Running, Completed or Canceled flag yields null. Any
        // other status gets the subclass snapshot, taken under the lock so the status cannot
        // change during capture.
        if ((this.Status & (FileLoadingTaskStatus.Running | FileLoadingTaskStatus.Completed | FileLoadingTaskStatus.Canceled)) != 0)
        {
          return null;
        }

        return this.GetTaskSnapshot();
      }
    }

    protected virtual void Dispose(bool disposing)
    {
      if (!this.Disposed)
      {
        // Only these three events are cleared; the other events keep their handlers after
        // disposal.
        if (disposing)
        {
          // Освобождаем managed-ресурсы
          this.FileLoadingProgress = null;
          this.FileLoaded = null;
          this.LoadingCompleted = null;
        }

        // Disposed is set whether or not disposing is true, so later calls do nothing.
        this.Disposed = true;
      }
    }

    protected bool Disposed;

    protected void ThrowIfDisposed()
    {
      if (this.Disposed == false)
      {
        return;
      }

      // The task's ToString result becomes the object name in the exception.
      throw new ObjectDisposedException(this.ToString());
    }

    #endregion
  }
}
