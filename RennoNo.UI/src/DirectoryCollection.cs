using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using AGInterfaces.UI;
using RennoNo.UI.Module.Form.ExplorerItems;

/// <summary>
/// A folder of the server file explorer (the servers, a server's accounts or devices, a device's files): a bindable list
/// that fills itself on a worker thread the first time it is shown (or on refresh), in chunks, telling its state and
/// each chunk. While it loads, items go into the list on the worker thread and one Reset a chunk is raised on the
/// thread of the invoker it was given; otherwise each change is raised as it happens.
/// </summary>
internal abstract class DirectoryCollection : INamedItem, IBindingList
{
    private readonly object syncRoot = new object();
    private DirectoryCollectionState state;
    private string name;
    private Control hostControl;
    private IAutoGRAPHShell shell;
    private ManualResetEventSlim stopEvent;

    /// <param name="itemType">The type of the items the folder holds.</param>
    protected DirectoryCollection(Type itemType)
    {
        ItemType = itemType;
    }

    public Type ItemType { get; }

    public event PropertyChangedEventHandler PropertyChanged;
    public event ListChangedEventHandler ListChanged;
    public event EventHandler StateChanged;
    public event EventHandler LoadingStateChanged { add => StateChanged += value; remove => StateChanged -= value; }
    public event EventHandler<RefreshExceptionEventArgs> RefreshException;

    public virtual string Name
    {
        get => name;
        set
        {
            name = value;
            OnPropertyChanged(nameof(Name));
        }
    }

    private string uniqueName;

    /// <summary>The folder's part of the explorer's path: its name unless set apart from it.</summary>
    public virtual string UniqueName => uniqueName ?? Name;

    /// <summary>Sets the folder's part of the path apart from its (shown, translated) name.</summary>
    protected void SetDirectoryName(string directoryName) => uniqueName = directoryName;

    /// <summary>A folder is no file of a device.</summary>
    public RennoNo.UI.Module.Loading.LoadingTask.LogFileType LogFileType => RennoNo.UI.Module.Loading.LoadingTask.LogFileType.None;

    public virtual IAutoGRAPHShell Shell { get => shell; set => shell = value; }

    // One control under three names: HostControl is the one callers set; the others lead to it.
    public virtual Control HostControl { get => Host; set => Host = value; }
    public virtual Control Host { get => ParentControl; set => ParentControl = value; }
    public virtual Control ParentControl { get => hostControl; set => hostControl = value; }

    public DirectoryCollectionState State
    {
        get => state;
        set
        {
            if (state == value)
                return;
            state = value;
            OnStateChanged();
        }
    }

    public DirectoryCollectionState CollectionState { get => State; set => State = value; }
    public DirectoryCollectionState DirectoryCollectionState { get => State; set => State = value; }
    protected DirectoryCollectionState DirState => State;
    protected DirectoryCollectionState currentState { get => State; set => State = value; }
    protected DirectoryCollectionState directoryCollectionState { get => State; set => State = value; }

    /// <summary>While the worker thread fills the list (changes are told once a chunk).</summary>
    protected bool IsBulkLoading => State == DirectoryCollectionState.Loading;
    protected bool IsUnlocked => IsBulkLoading;

    // Filling the list: the subclasses name it four ways; LoadDevices is the one the worker calls.
    protected virtual void LoadDevices(ISynchronizeInvoke invoker, ManualResetEventSlim stop) => LoadFiles(invoker, stop);
    protected virtual void LoadFiles(ISynchronizeInvoke invoker, ManualResetEventSlim stop) => AwaitCompletion(invoker, stop);
    protected virtual void AwaitCompletion(ISynchronizeInvoke invoker, ManualResetEventSlim stop) => OnSyncCompleted(invoker, stop);
    protected virtual void OnSyncCompleted(ISynchronizeInvoke invoker, ManualResetEventSlim stop) { }

    // Emptying the list on the invoker's thread: five names, Reset is the one called.
    protected virtual void Reset(ISynchronizeInvoke invoker) => FillIfNeededImplemented(invoker);
    protected virtual void FillIfNeededImplemented(ISynchronizeInvoke invoker) => OnSyncRootChanged(invoker);
    protected virtual void OnSyncRootChanged(ISynchronizeInvoke invoker) => SynchroDispose(invoker);
    protected virtual void SynchroDispose(ISynchronizeInvoke invoker) => ExplorerContainerReset(invoker);
    protected virtual void ExplorerContainerReset(ISynchronizeInvoke invoker) { }

    /// <summary>Shows the content: a folder not loaded starts loading (Resets follow), a loaded one raises Reset.</summary>
    public virtual void RaiseReset(ISynchronizeInvoke invoker) => OnSyncReset(invoker);

    public virtual void OnSyncReset(ISynchronizeInvoke invoker)
    {
        if (State == DirectoryCollectionState.NotLoaded)
            StartLoading(invoker);
        else if (State == DirectoryCollectionState.Loaded)
            OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, 0));
    }

    /// <summary>Called once the folder is loaded.</summary>
    public virtual void OnInitialized() { }

    /// <summary>Loads the folder again.</summary>
    public void RefreshItem(ISynchronizeInvoke invoker)
    {
        StopRefreshing();
        State = DirectoryCollectionState.NotLoaded;
        RaiseReset(invoker);
    }

    /// <summary>Stops a load under way; what came stays and the folder loads again when next shown.</summary>
    public void StopRefreshing()
    {
        var stop = stopEvent;
        if (stop == null)
            return;
        stop.Set();
        if (State == DirectoryCollectionState.Loading)
            State = DirectoryCollectionState.NotLoaded;
    }

    /// <summary>The folder is no longer shown.</summary>
    public virtual void Release() => StopRefreshing();

    private void StartLoading(ISynchronizeInvoke invoker)
    {
        var stop = new ManualResetEventSlim(false);
        stopEvent = stop;
        Reset(invoker);
        State = DirectoryCollectionState.Loading;
        new Thread(() => Load(invoker, stop)) { IsBackground = true, Name = "Explorer: " + Name }.Start();
    }

    private void Load(ISynchronizeInvoke invoker, ManualResetEventSlim stop)
    {
        try
        {
            LoadDevices(invoker, stop);
            if (stop.IsSet)
                return;
            State = DirectoryCollectionState.Loaded;
            OnInitialized();
            OnList(invoker, new ListChangedEventArgs(ListChangedType.Reset, 0));
        }
        catch (OperationCanceledException)
        {
            if (!stop.IsSet)
                State = DirectoryCollectionState.NotLoaded;
        }
        catch (Exception ex)
        {
            State = DirectoryCollectionState.NotLoaded;
            RefreshException?.Invoke(this, new RefreshExceptionEventArgs(ex));
        }
        finally
        {
            if (stopEvent == stop)
                stopEvent = null;
        }
    }

    private void OnList(ISynchronizeInvoke invoker, ListChangedEventArgs e)
    {
        if (invoker != null && invoker.InvokeRequired)
        {
            try
            {
                invoker.Invoke(new Action(() => OnListChanged(e)), null);
            }
            catch (InvalidOperationException)
            {
                // the control is gone
            }
            return;
        }
        OnListChanged(e);
    }

    // A chunk came: three names.
    protected void OnContentsPartLoaded() => OnStateChanged();
    protected void ProgressTick() => OnStateChanged();
    protected void CheckSomeDataIsLoaded() => OnStateChanged();

    protected void OnStateChanged() => StateChanged?.Invoke(this, EventArgs.Empty);

    protected void OnPropertyChanged(string propertyName) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    protected void RaisePropertyChanged(string propertyName) => OnPropertyChanged(propertyName);

    protected virtual void OnListChanged(ListChangedEventArgs e) => ListChanged?.Invoke(this, e);
    protected void RaiseListChanged(ListChangedEventArgs e) => OnListChanged(e);
    protected void RaiseListChangedEvents(ListChangedEventArgs e) => OnListChanged(e);

    /// <summary>A change of the inner list, told on unless the worker fills it (it tells a chunk at once).</summary>
    protected void OnListChanged(object sender, ListChangedEventArgs e)
    {
        if (!IsBulkLoading)
            OnListChanged(e);
    }

    protected void items_ListChanged(object sender, ListChangedEventArgs e) => OnListChanged(sender, e);
    protected void Items_ListChanged(object sender, ListChangedEventArgs e) => OnListChanged(sender, e);
    protected void Entries_ListChanged(object sender, ListChangedEventArgs e) => OnListChanged(sender, e);
    protected void _innerList_ListChanged(object sender, ListChangedEventArgs e) => OnListChanged(sender, e);

    /// <summary>Before a change: a read-only folder (filled from the server) refuses it. Five names.</summary>
    protected void CheckReadOnly()
    {
        if (IsReadOnly)
            throw new NotSupportedException(Name + " is read-only.");
    }

    protected void Reset() => CheckReadOnly();
    protected void SchemeEventRaise() => CheckReadOnly();
    protected void ThrowIfDisposed() => CheckReadOnly();
    protected void VerifyUnlocked() => CheckReadOnly();

    /// <summary>Before a lookup: a folder not loaded starts loading. Five names.</summary>
    protected void EnsureLoaded()
    {
        if (State == DirectoryCollectionState.NotLoaded && HostControl != null)
            RaiseReset(HostControl);
    }

    protected void SchemeReadEventRaise() => EnsureLoaded();
    protected void CheckDirIsLoaded() => EnsureLoaded();
    protected void VerifyState() => EnsureLoaded();
    protected void CheckNotEmpty() => EnsureLoaded();

    public abstract int Count { get; }
    public abstract object this[int index] { get; set; }
    public abstract IEnumerator GetEnumerator();
    public abstract int IndexOf(object value);
    public abstract bool Contains(object value);
    public virtual bool IsReadOnly => false;
    public bool IsFixedSize => false;
    public object SyncRoot => syncRoot;
    public bool IsSynchronized => true;

    public virtual int Add(object value)
    {
        CheckReadOnly();
        throw new NotSupportedException();
    }

    public virtual void Insert(int index, object value)
    {
        CheckReadOnly();
        throw new NotSupportedException();
    }

    public virtual void Remove(object value)
    {
        CheckReadOnly();
        throw new NotSupportedException();
    }

    public virtual void RemoveAt(int index)
    {
        CheckReadOnly();
        throw new NotSupportedException();
    }

    /// <summary>Empties the folder; it loads again when next shown.</summary>
    public virtual void Clear()
    {
        StopRefreshing();
        State = DirectoryCollectionState.NotLoaded;
        Reset(null);
    }

    public void CopyTo(Array array, int index)
    {
        foreach (var item in this)
            array.SetValue(item, index++);
    }

    bool IBindingList.AllowNew => false;
    bool IBindingList.AllowEdit => true;
    bool IBindingList.AllowRemove => !IsReadOnly;
    bool IBindingList.SupportsChangeNotification => true;
    bool IBindingList.SupportsSearching => false;
    bool IBindingList.SupportsSorting => false;
    bool IBindingList.IsSorted => false;
    PropertyDescriptor IBindingList.SortProperty => null;
    ListSortDirection IBindingList.SortDirection => ListSortDirection.Ascending;
    object IBindingList.AddNew() => throw new NotSupportedException();
    void IBindingList.AddIndex(PropertyDescriptor property) { }
    void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction) => throw new NotSupportedException();
    int IBindingList.Find(PropertyDescriptor property, object key) => throw new NotSupportedException();
    void IBindingList.RemoveIndex(PropertyDescriptor property) { }
    void IBindingList.RemoveSort() => throw new NotSupportedException();
}
