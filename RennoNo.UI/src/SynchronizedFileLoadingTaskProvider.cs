/*
 * Wraps a file-loading task list so that window-bound code can bind to it while the loading work
 * runs elsewhere. Every list, binding and task call passes straight through to the wrapped
 * provider, and the wrapper holds no list state of its own. The constructor subscribes to all ten
 * events of the wrapped provider. ListChanged, NextTaskStarting and RequestRestoreTask are posted
 * to the synchronizing object's thread with BeginInvoke when they arrive from another thread; the
 * other seven are re-raised at once on the thread that raised them. Dispose finishes by disposing
 * the wrapped provider.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using RennoNo.UI.Module;
using RennoNo.UI.Module.Loading.LoadingTask;
using ServerProtocol;

/// <summary>
/// Обертка для поставщика задач загрузки файлов <see cref="IFileLoadingTaskProvider"/>, переадресующая
/// события изменения списка, запуска следующей задачи и запроса восстановления задачи в поток
/// объекта синхронизации и делегирующая все остальные вызовы оборачиваемому объекту.
/// </summary>
internal class SynchronizedFileLoadingTaskProvider : IFileLoadingTaskProvider
{
    /// <summary>
    /// Owned by this wrapper, because Dispose disposes it. Its events, subscribed in the
    /// constructor, are the only source of this wrapper's events.
    /// </summary>
    private readonly IFileLoadingTaskProvider mObjectToBeWrapped;
    /// <summary>
    /// Thread that receives the three marshalled events. From the parameterless constructor it is a
    /// hidden control created on the constructing thread.
    /// </summary>
    private readonly ISynchronizeInvoke mSynchronizingObject;

    #region Делегированные события интерфейса IFileLoadingTaskProvider

    /// <summary>
    /// When the wrapped list raises this from another thread, it reaches subscribers on the
    /// synchronizing object's thread and always as a Reset.
    /// </summary>
    public event ListChangedEventHandler ListChanged;
    public event EventHandler NextTaskStarting;
    public event EventHandler<RequestRestoreTaskEventArgs> RequestRestoreTask;
    /// <summary>
    /// This event and the ones below are raised on whichever thread the wrapped provider raises
    /// them from. A handler that touches controls must marshal the call itself.
    /// </summary>
    public event EventHandler<BillingStateEventArgs> BillingStateReceived;
    public event EventHandler<FileLoadingProgressEventArgs> FileLoadingProgress;
    public event EventHandler<FileLoadedEventArgs> FileLoaded;
    public event EventHandler LoadingCompleted;
    public event EventHandler<MainLogMessageEventArgsBase> LogMessageAppeared;
    public event EventHandler<MainLogMessageEventArgsBase> AutoGraphLogMessageAppeared;
    public event EventHandler ReceivingArrayChanged;

    #endregion

    /// <summary>The module's loading queue, its events raised on the thread that made it (the shell's window thread).</summary>
    public SynchronizedFileLoadingTaskProvider() : this(new FileLoadingTaskProvider(), CreateSynchronizingObject())
    {
    }

    private static ISynchronizeInvoke CreateSynchronizingObject()
    {
        // Creating the handle binds the control to the calling thread, so InvokeRequired and
        // BeginInvoke target that thread; without a handle, BeginInvoke has no window to post to.
        // That thread must run a message loop, or queued events never fire.
        var control = new System.Windows.Forms.Control();
        control.CreateControl();
        return control;
    }

    /// <summary>
    /// Lets a caller choose both the inner provider and the target thread. Both are required.
    /// </summary>
    public SynchronizedFileLoadingTaskProvider(IFileLoadingTaskProvider objectToBeWrapped, ISynchronizeInvoke synchronizingObject)
    {
        if (objectToBeWrapped == null)
        {
            throw new ArgumentNullException("loadingTasksStorage");
        }

        if (synchronizingObject == null)
        {
            throw new ArgumentNullException("synchronizingObject");
        }

        mObjectToBeWrapped = objectToBeWrapped;
        mSynchronizingObject = synchronizingObject;

        // These subscriptions last for the wrapper's whole life. Through them, the wrapped
        // provider holds references to this wrapper.
        mObjectToBeWrapped.ListChanged += FileLoadingTaskProvider_ListChanged;
        mObjectToBeWrapped.NextTaskStarting += FileLoadingTaskProvider_NextTaskStarting;
        mObjectToBeWrapped.RequestRestoreTask += FileLoadingTaskProvider_RequestRestoreTask;
        mObjectToBeWrapped.BillingStateReceived += FileLoadingTaskProvider_BillingStateReceived;
        mObjectToBeWrapped.FileLoadingProgress += FileLoadingTaskProvider_OnFileLoadingProgress;
        mObjectToBeWrapped.FileLoaded += FileLoadingTaskProvider_FileLoaded;
        mObjectToBeWrapped.LoadingCompleted += FileLoadingTaskProvider_LoadingCompleted;
        mObjectToBeWrapped.LogMessageAppeared += FileLoadingTaskProvider_LogMessageAppeared;
        mObjectToBeWrapped.AutoGraphLogMessageAppeared += FileLoadingTaskProvider_AutoGraphLogMessageAppeared;
        mObjectToBeWrapped.ReceivingArrayChanged += FileLoadingTaskProvider_ReceivingArrayChanged;
    }

    #region Обработчики событий делегирования

    private void FileLoadingTaskProvider_RequestRestoreTask(object sender, RequestRestoreTaskEventArgs e)
    {
        if (mSynchronizingObject.InvokeRequired)
        {
            // The call is queued, not blocking, so the wrapped provider's raising call returns
            // before any subscriber runs and cannot see anything they set on e. The lambda
            // re-enters this handler. On the target thread InvokeRequired is false, so it raises
            // the event with the same sender and args.
            mSynchronizingObject.BeginInvoke(new Action(() => FileLoadingTaskProvider_RequestRestoreTask(sender, e)), null);
        }
        else
        {
            OnRequestRestoreTask(e);
        }
    }

    void FileLoadingTaskProvider_ListChanged(object sender, ListChangedEventArgs e)
    {
        if (mSynchronizingObject.InvokeRequired)
        {
            // Binding controls must see ListChanged on their own thread; the call is queued rather
            // than blocking (the list raises it under its lock), so the list may already have
            // changed again by the time subscribers run: they are told to read it anew, as the
            // change's indexes may be stale by then.
            mSynchronizingObject.BeginInvoke(new Action(() => OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1))), null);
            return;
        }

        // Already on the target thread, so the original change type and indexes are still current
        // and are passed on unchanged.
        OnListChanged(e);
    }
    
    private void FileLoadingTaskProvider_NextTaskStarting(object sender, EventArgs e)
    {
        if (mSynchronizingObject.InvokeRequired)
        {
            // Uses the same re-entry as RequestRestoreTask. The event carries no data, so the
            // delay only shifts when subscribers learn that a task is starting.
            mSynchronizingObject.BeginInvoke(new Action(() => FileLoadingTaskProvider_NextTaskStarting(sender, e)), null);
            return;    
        }

        OnNextTaskStarting();
    }
    
    private void FileLoadingTaskProvider_BillingStateReceived(object sender, BillingStateEventArgs e)
    {
        // Unlike the three handlers above, there is no marshalling here. Subscribers run
        // synchronously on the wrapped provider's thread before it continues.
        OnBillingStateReceived(e);
    }

    private void FileLoadingTaskProvider_OnFileLoadingProgress(object sender, FileLoadingProgressEventArgs e)
    {
        OnFileLoadingProgress(e);
    }

    private void FileLoadingTaskProvider_FileLoaded(object sender, FileLoadedEventArgs e)
    {
        OnFileLoaded(e);
    }

    private void FileLoadingTaskProvider_LoadingCompleted(object sender, EventArgs e)
    {
        OnLoadingCompleted();
    }

    private void FileLoadingTaskProvider_LogMessageAppeared(object sender, MainLogMessageEventArgsBase e)
    {
        OnLogMessageAppeared(e);
    }

    private void FileLoadingTaskProvider_AutoGraphLogMessageAppeared(object sender, MainLogMessageEventArgsBase e)
    {
        OnAutoGraphLogMessageAppeared(e);
    }

    private void FileLoadingTaskProvider_ReceivingArrayChanged(object sender, EventArgs e)
    {
        OnReceivingArrayChanged();
    }

    #endregion

    #region Методы, порождающие события класса

    protected virtual void OnListChanged(ListChangedEventArgs e)
    {
        // Reading the delegate once into a local means a handler removed on another thread between
        // the null check and the call cannot break the raise. The other raisers below follow the
        // same pattern.
        var handler = ListChanged;
        handler?.Invoke(this, e);
    }

    protected virtual void OnNextTaskStarting()
    {
        var handler = NextTaskStarting;
        handler?.Invoke(this, EventArgs.Empty);
    }

    protected virtual void OnRequestRestoreTask(RequestRestoreTaskEventArgs e)
    {
        var handler = RequestRestoreTask;
        handler?.Invoke(this, e);
    }

    protected virtual void OnBillingStateReceived(BillingStateEventArgs e)
    {
        var handler = BillingStateReceived;
        handler?.Invoke(this, e);
    }

    protected virtual void OnFileLoadingProgress(FileLoadingProgressEventArgs e)
    {
        var handler = FileLoadingProgress;
        handler?.Invoke(this, e);
    }

    protected virtual void OnFileLoaded(FileLoadedEventArgs e)
    {
        var handler = FileLoaded;
        handler?.Invoke(this, e);
    }

    protected virtual void OnLoadingCompleted()
    {
        var handler = LoadingCompleted;
        handler?.Invoke(this, EventArgs.Empty);
    }

    protected virtual void OnLogMessageAppeared(MainLogMessageEventArgsBase e)
    {
        var handler = LogMessageAppeared;
        handler?.Invoke(this, e);
    }

    protected virtual void OnAutoGraphLogMessageAppeared(MainLogMessageEventArgsBase e)
    {
        var handler = AutoGraphLogMessageAppeared;
        handler?.Invoke(this, e);
    }

    protected virtual void OnReceivingArrayChanged()
    {
        var handler = ReceivingArrayChanged;
        handler?.Invoke(this, EventArgs.Empty);
    }
    #endregion

    #region Реализация интерфейса IDisposable

    private bool mIsDisposed;
    public void Dispose()
    {
        // Dispose(true) releases managed state; the false path would only set the flag.
        Dispose(true);
        GC.SuppressFinalize(this);
    }
    protected virtual void Dispose(bool disposing)
    {
        // The flag makes any later Dispose call do nothing, so the wrapped provider is disposed at
        // most once.
        if (!mIsDisposed)
        {
            if (disposing)
            {
                // A call already queued by BeginInvoke that runs after this point finds the
                // handler null and raises nothing.
                ListChanged = null;
                NextTaskStarting = null;
                
                mObjectToBeWrapped.Dispose();
            }

            mIsDisposed = true;
        }
    }
    #endregion

    #region Реализация интерфейса IList

    public System.Collections.IEnumerator GetEnumerator()
    {
        return mObjectToBeWrapped.GetEnumerator();
    }

    public void CopyTo(Array array, int index)
    {
        mObjectToBeWrapped.CopyTo(array, index);
    }

    public int Count
    {
        get { return mObjectToBeWrapped.Count; }
    }

    public object SyncRoot
    {
        // Returns the wrapped list's lock object, not one belonging to this wrapper.
        get { return mObjectToBeWrapped.SyncRoot; }
    }

    public bool IsSynchronized
    {
        get { return mObjectToBeWrapped.IsSynchronized; }
    }

    public int Add(object value)
    {
        // The cast calls IList.Add(object) explicitly, keeping it apart from the typed
        // Add(IFileLoadingTask) further down.
        return ((System.Collections.IList)mObjectToBeWrapped).Add(value);
    }

    public bool Contains(object value)
    {
        return mObjectToBeWrapped.Contains(value);
    }

    public void Clear()
    {
        mObjectToBeWrapped.Clear();
    }

    public int IndexOf(object value)
    {
        return mObjectToBeWrapped.IndexOf(value);
    }

    public void Insert(int index, object value)
    {
        mObjectToBeWrapped.Insert(index, value);
    }

    public void Remove(object value)
    {
        mObjectToBeWrapped.Remove(value);
    }

    public void RemoveAt(int index)
    {
        mObjectToBeWrapped.RemoveAt(index);
    }

    public object this[int index]
    {
        get { return mObjectToBeWrapped[index]; }
        // The setter goes through IList explicitly, as Add(object) does, while the getter uses the
        // provider's own indexer.
        set { ((System.Collections.IList)mObjectToBeWrapped)[index] = value; }
    }

    public bool IsReadOnly
    {
        get { return mObjectToBeWrapped.IsReadOnly; }
    }

    public bool IsFixedSize
    {
        get { return mObjectToBeWrapped.IsFixedSize; }
    }
    #endregion

    #region Реализация интерфейса IBindingList
    public object AddNew()
    {
        return mObjectToBeWrapped.AddNew();
    }

    public void AddIndex(PropertyDescriptor property)
    {
        mObjectToBeWrapped.AddIndex(property);
    }

    public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
    {
        mObjectToBeWrapped.ApplySort(property, direction);
    }

    public int Find(PropertyDescriptor property, object key)
    {
        return mObjectToBeWrapped.Find(property, key);
    }

    public void RemoveIndex(PropertyDescriptor property)
    {
        mObjectToBeWrapped.RemoveIndex(property);
    }

    public void RemoveSort()
    {
        mObjectToBeWrapped.RemoveSort();
    }

    public bool AllowNew
    {
        get { return mObjectToBeWrapped.AllowNew; }
    }

    public bool AllowEdit
    {
        get { return mObjectToBeWrapped.AllowEdit; }
    }

    public bool AllowRemove
    {
        get { return mObjectToBeWrapped.AllowRemove; }
    }

    public bool SupportsChangeNotification
    {
        get { return mObjectToBeWrapped.SupportsChangeNotification; }
    }

    public bool SupportsSearching
    {
        get { return mObjectToBeWrapped.SupportsSearching; }
    }

    public bool SupportsSorting
    {
        get { return mObjectToBeWrapped.SupportsSorting; }
    }

    public bool IsSorted
    {
        get { return mObjectToBeWrapped.IsSorted; }
    }

    public PropertyDescriptor SortProperty
    {
        get { return mObjectToBeWrapped.SortProperty; }
    }

    public ListSortDirection SortDirection
    {
        get { return mObjectToBeWrapped.SortDirection; }
    }
    #endregion

    #region Реализация интерфейса ITypedList

    public string GetListName(PropertyDescriptor[] listAccessors)
    {
        return mObjectToBeWrapped.GetListName(listAccessors);
    }

    public PropertyDescriptorCollection GetItemProperties(PropertyDescriptor[] listAccessors)
    {
        return mObjectToBeWrapped.GetItemProperties(listAccessors);
    }

    #endregion

    #region Реализация интерфейса IFileLoadingTaskProvider

    /// <summary>
    /// Both the getter and the setter act on the wrapped provider; this wrapper stores no value.
    /// </summary>
    public int RequestAttempts
    {
        get { return mObjectToBeWrapped.RequestAttempts; }
        set { mObjectToBeWrapped.RequestAttempts = value; }
    }

    public bool IsUserTaskRunning
    {
        get { return mObjectToBeWrapped.IsUserTaskRunning; }
    }

    public int Add(IFileLoadingTask fileLoadingTask)
    {
        // The typed overload. The index it returns is the wrapped provider's result, unchanged.
        return mObjectToBeWrapped.Add(fileLoadingTask);
    }

    public void Cancel(IFileLoadingTask fileLoadingTask)
    {
        mObjectToBeWrapped.Cancel(fileLoadingTask);
    }

    public List<IFileLoadingTaskSnapshot> GetTasksSnapshots()
    {
        // Returned as the wrapped provider gives it; the wrapper adds no copying or locking of its
        // own.
        return mObjectToBeWrapped.GetTasksSnapshots();
    }

    public int[] GetReceivingArray()
    {
        // Called on the caller's thread with no marshalling, like every other forwarded member
        // here.
        return mObjectToBeWrapped.GetReceivingArray();
    }
    #endregion
}
