/*
 * Passes every list operation straight through to a wrapped IBindingList. It re-raises the wrapped
 * list's ListChanged event through a SynchronizationContext, so subscribers are notified on that
 * context's thread, with this wrapper as sender. Reads and writes still run on the caller's thread
 * with no locking. Only the notifications are moved. Because they are posted rather than sent, a
 * handler runs after the change and sees the list as it is then, which may include later changes.
 * The index in the event args may therefore no longer match.
 */
#region Using Directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Threading;

#endregion

internal class SynchronizedBindingList : IBindingList
{
    /// <summary>
    /// The wrapped list, which holds all data and state. This wrapper stores nothing but the
    /// context.
    /// </summary>
    private readonly IBindingList _sourceList;
    /// <summary>
    /// The context that ListChanged notifications are posted to, such as a UI thread's context.
    /// </summary>
    private readonly SynchronizationContext _context;

    public event ListChangedEventHandler ListChanged;

    /// <summary>
    /// Both arguments must be non-null. Nothing here removes the handler added below, so the source
    /// list keeps a reference to this wrapper.
    /// </summary>
    public SynchronizedBindingList(IBindingList sourceList, SynchronizationContext context)
    {
        if (sourceList == null)
        {
            throw new ArgumentNullException("sourceList");
        }
        _sourceList = sourceList;

        if (context == null)
        {
            throw new ArgumentNullException("context");
        }
        _context = context;

        // The handler is attached only after both checks pass, so a constructor that throws leaves
        // nothing subscribed.
        _sourceList.ListChanged += OnListChangedAsync;
    }

    private void OnListChangedAsync(object sender, ListChangedEventArgs e)
    {
        // Post queues the call and returns without waiting. The same args object is handed on
        // unchanged.
        _context.Post(Raise_ListChanged, e);
    }

    private void Raise_ListChanged(object state)
    {
        // The state is always the ListChangedEventArgs posted above.
        var e = state as ListChangedEventArgs;
        OnListChanged(e);
    }

    protected virtual void OnListChanged(ListChangedEventArgs e)
    {
        // The delegate is copied to a local first, so an unsubscribe between the check and the
        // call can't leave it null.
        var handler = ListChanged;
        if (handler == null)
        {
            return;
        }

        handler(this, e);
    }

    #region IBindingList Members

    /// <summary>
    /// From here on, every member delegates directly to the source list, on the calling thread.
    /// </summary>
    public IEnumerator GetEnumerator()
    {
        return _sourceList.GetEnumerator();
    }

    public void CopyTo(Array array, int index)
    {
        _sourceList.CopyTo(array, index);
    }

    public int Count
    {
        get
        {
            return _sourceList.Count;
        }
    }

    public object SyncRoot
    {
        get
        {
            return _sourceList.SyncRoot;
        }
    }

    public bool IsSynchronized
    {
        get
        {
            return _sourceList.IsSynchronized;
        }
    }

    /// <summary>
    /// A change made here raises ListChanged later, through the post above, not before this
    /// returns.
    /// </summary>
    public int Add(object value)
    {
        return _sourceList.Add(value);
    }

    public bool Contains(object value)
    {
        return _sourceList.Contains(value);
    }

    public void Clear()
    {
        _sourceList.Clear();
    }

    public int IndexOf(object value)
    {
        return _sourceList.IndexOf(value);
    }

    public void Insert(int index, object value)
    {
        _sourceList.Insert(index, value);
    }

    public void Remove(object value)
    {
        _sourceList.Remove(value);
    }

    public void RemoveAt(int index)
    {
        _sourceList.RemoveAt(index);
    }

    public object this[int index]
    {
        get
        {
            return _sourceList[index];
        }
        set
        {
            _sourceList[index] = value;
        }
    }

    public bool IsReadOnly
    {
        get
        {
            return _sourceList.IsReadOnly;
        }
    }

    public bool IsFixedSize
    {
        get
        {
            return _sourceList.IsFixedSize;
        }
    }

    /// <summary>
    /// Any ListChanged the source raises for the new item reaches subscribers through the context
    /// too.
    /// </summary>
    public object AddNew()
    {
        return _sourceList.AddNew();
    }

    public void AddIndex(PropertyDescriptor property)
    {
        _sourceList.AddIndex(property);
    }

    public void ApplySort(PropertyDescriptor property, ListSortDirection direction)
    {
        _sourceList.ApplySort(property, direction);
    }

    public int Find(PropertyDescriptor property, object key)
    {
        return _sourceList.Find(property, key);
    }

    public void RemoveIndex(PropertyDescriptor property)
    {
        _sourceList.RemoveIndex(property);
    }

    public void RemoveSort()
    {
        _sourceList.RemoveSort();
    }

    public bool AllowNew
    {
        get
        {
            return _sourceList.AllowNew;
        }
    }

    public bool AllowEdit
    {
        get
        {
            return _sourceList.AllowEdit;
        }
    }

    public bool AllowRemove
    {
        get
        {
            return _sourceList.AllowRemove;
        }
    }

    public bool SupportsChangeNotification
    {
        get
        {
            return _sourceList.SupportsChangeNotification;
        }
    }

    public bool SupportsSearching
    {
        get
        {
            return _sourceList.SupportsSearching;
        }
    }

    public bool SupportsSorting
    {
        get
        {
            return _sourceList.SupportsSorting;
        }
    }

    public bool IsSorted
    {
        get
        {
            return _sourceList.IsSorted;
        }
    }

    public PropertyDescriptor SortProperty
    {
        get
        {
            return _sourceList.SortProperty;
        }
    }

    public ListSortDirection SortDirection
    {
        get
        {
            return _sourceList.SortDirection;
        }
    }

    #endregion
}
