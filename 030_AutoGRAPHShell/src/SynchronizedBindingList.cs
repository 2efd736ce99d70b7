/*
 * Every member except ListChanged forwards straight to the wrapped list, so reads, edits, sorting
 * and searching run on the calling thread against the original data. Only change notifications are
 * redirected: the constructor subscribes to the wrapped list's ListChanged, each event is handed
 * to the context's Post, and subscribers of this wrapper receive it there with the wrapper as
 * sender. Post queues the call rather than waiting for it, so the list may have changed again by
 * the time a handler runs.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;

/// <summary>
/// A wrapper around an IBindingList object to implement event marshalling.
/// Change notifications of the original list are posted to the given
/// synchronization context, so a data source updated from one thread
/// can be bound to controls living on another thread.
/// </summary>
internal class SynchronizedBindingList : IBindingList
{
    /// <summary>
    /// The subscription made in the constructor is not removed anywhere in this class, so the
    /// wrapped list keeps a reference to the wrapper while it lives.
    /// </summary>
    private readonly IBindingList _originalList;
    /// <summary>
    /// Context on which ListChanged subscribers are called.
    /// </summary>
    private readonly SynchronizationContext _context;
    /// <summary>
    /// Raised through _context rather than on the thread that changed the list, with this wrapper
    /// as sender.
    /// </summary>
    public event ListChangedEventHandler ListChanged;

    public SynchronizedBindingList(IBindingList originalList, SynchronizationContext context)
    {
        // Both arguments are checked before subscribing, so a failed construction leaves no
        // handler attached to the list.
        if (originalList == null)
            throw new ArgumentNullException("originalList");
        _originalList = originalList;
        if (context == null)
            throw new ArgumentNullException("context");
        _context = context;

        _originalList.ListChanged += HandleListChanged;
    }

    private void HandleListChanged(object sender, ListChangedEventArgs e)
    {
        // The original event args instance is passed as Post's state and reaches subscribers
        // unchanged; the original sender is not passed on.
        _context.Post(HandleListChangedMarshalled, e);
    }

    private void HandleListChangedMarshalled(object state)
    {
        // The state is always the ListChangedEventArgs posted by HandleListChanged, so the cast
        // does not give null here.
        var args = state as ListChangedEventArgs;
        OnListChanged(args);
    }

    protected virtual void OnListChanged(ListChangedEventArgs args)
    {
        // Copying the delegate to a local means a handler removed on another thread between the
        // check and the call cannot make the call hit null.
        var handler = ListChanged;
        if (handler == null)
            return;
        handler(this, args);
    }


    public IEnumerator GetEnumerator()
    {
        return _originalList.GetEnumerator();
    }

    public void CopyTo(Array array, int index)
    {
        _originalList.CopyTo(array, index);
    }

    /// <summary>
    /// Read directly from the wrapped list, so it can already reflect changes whose notifications
    /// are still queued on the context.
    /// </summary>
    public int Count
    {
        get { return _originalList.Count; }
    }

    public object SyncRoot
    {
        get { return _originalList.SyncRoot; }
    }

    public bool IsSynchronized
    {
        get { return _originalList.IsSynchronized; }
    }

    public int Add(object value)
    {
        return _originalList.Add(value);
    }

    public bool Contains(object value)
    {
        return _originalList.Contains(value);
    }

    public void Clear()
    {
        _originalList.Clear();
    }

    public int IndexOf(object value)
    {
        return _originalList.IndexOf(value);
    }

    public void Insert(int index, object value)
    {
        _originalList.Insert(index, value);
    }

    public void Remove(object value)
    {
        _originalList.Remove(value);
    }

    public void RemoveAt(int index)
    {
        _originalList.RemoveAt(index);
    }

    public object this[int index]
    {
        get { return _originalList[index]; }
        set { _originalList[index] = value; }
    }

    public bool IsReadOnly
    {
        get { return _originalList.IsReadOnly; }
    }

    public bool IsFixedSize
    {
        get { return _originalList.IsFixedSize; }
    }

    /// <summary>
    /// The item is created in the wrapped list on the caller's thread; any notification the list
    /// raises for it reaches subscribers later through the posted path.
    /// </summary>
    public object AddNew()
    {
        return _originalList.AddNew();
    }

    public void AddIndex(PropertyDescriptor property)
    {
        _originalList.AddIndex(property);
    }

    public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
    {
        _originalList.ApplySort(property, direction);
    }

    public int Find(PropertyDescriptor property, object key)
    {
        return _originalList.Find(property, key);
    }

    public void RemoveIndex(PropertyDescriptor property)
    {
        _originalList.RemoveIndex(property);
    }

    public void RemoveSort()
    {
        _originalList.RemoveSort();
    }

    public bool AllowNew
    {
        get { return _originalList.AllowNew; }
    }

    public bool AllowEdit
    {
        get { return _originalList.AllowEdit; }
    }

    public bool AllowRemove
    {
        get { return _originalList.AllowRemove; }
    }

    public bool SupportsChangeNotification
    {
        get { return _originalList.SupportsChangeNotification; }
    }

    public bool SupportsSearching
    {
        get { return _originalList.SupportsSearching; }
    }

    public bool SupportsSorting
    {
        get { return _originalList.SupportsSorting; }
    }

    public bool IsSorted
    {
        get { return _originalList.IsSorted; }
    }

    public PropertyDescriptor SortProperty
    {
        get { return _originalList.SortProperty; }
    }

    public ListSortDirection SortDirection
    {
        get { return _originalList.SortDirection; }
    }
}
